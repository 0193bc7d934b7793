/*
 * A calendar extender that binds its data on load and sets the day/month/year format before the
 * base load runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;

namespace LANVOVEX.UserControls
{
    public class CyberioCalendar : CalendarExtender
    {
        private bool _defaultToTodat;

        protected override void OnLoad(EventArgs e)
        {
            this.DataBind();
            Format = "dd/MM/yyyy";

            base.OnLoad(e);
        }

        public bool defaultToToday
        {
            set
            {
                // Setting true selects the current date and time. Setting false only stores the
                // flag and leaves any selected date in place.
                if (value)
                    this.SelectedDate = DateTime.Now;

                _defaultToTodat = value;
            }
            get { return _defaultToTodat; }
        }
    }
}
