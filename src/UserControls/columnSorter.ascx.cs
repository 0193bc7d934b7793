/*
 * Provides a filter control for one column that turns the chosen operator and typed value into a
 * condition string for a dynamic where clause. The column type passed to the constructor decides
 * which operators are offered and which parse method getWhere uses. A column name containing a dot
 * switches to an organization name lookup that returns an id list condition instead. Date columns
 * get a second date box and two calendar extenders for BETWEEN, and the image button raises
 * clickedX to the owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using LANVOVEX.Bll;
using LANVOVEX.Dal;

namespace LANVOVEX.UserControls {
    public partial class columnSorter : System.Web.UI.UserControl {
        public EventHandler eh;
        public DbType currType;
        public string colName;
        /// <summary>
        /// Set when the column name contains a dot. colName then keeps only the text after the
        /// first dot, so 'Customer.Name' becomes 'Name'.
        /// </summary>
        private bool isSpecial = false;
        private CyberioCalendar calExtender = null;
        private CyberioCalendar cal2Extender = null;

        public event EventHandler clickedX;
        public columnSorter() { }
        public columnSorter(string colname, DbType myType) {
            if (colname.Contains('.')) {
                isSpecial = true;
                colName = colname.Substring(colname.IndexOf('.') + 1);
            } else colName = colname;
            currType = myType;
            switch (currType) {
                case DbType.String: setToString(); break;
                case DbType.Int32: setToInt(); break;
                case DbType.DateTime: setToDate(); break;
            }
            this.DataBind();
        }
        private void setToString() {
            operatorDdl.Items.AddRange(new ListItem[] {
                new ListItem("Like","like"),
                new ListItem("Equals","=")});
        }

        private void setToDate() {
            date2Chooser.Visible = true;
            // Random suffixes keep extender IDs apart when several sorters share a page. Each
            // suffix is drawn from 0 to 9999, so a collision can still occur.
            Random rnd = new Random();
            rnd.Next(100);
            calExtender = new CyberioCalendar();
            cal2Extender = new CyberioCalendar();
            calExtender.ID = "ext1" + rnd.Next(10000);
            cal2Extender.ID = "ext2" + rnd.Next(10000);
            // The extenders attach to the control IDs dateChooser and date2Chooser.
            calExtender.TargetControlID = "dateChooser";
            cal2Extender.TargetControlID = "date2Chooser";
            this.Controls.Add(calExtender);
            this.Controls.Add(cal2Extender);
            operatorDdl.Items.AddRange(new ListItem[] {
                new ListItem("Before","<"),
                new ListItem("After",">"),
                new ListItem("Equal","="),
                new ListItem("BETWEEN","BETWEEN")
            });

        }
        private void setToInt() {
            operatorDdl.Items.AddRange(new ListItem[] {
                new ListItem(">",">"),
                new ListItem("=","="),
                new ListItem("<","<")
            });
        }

        /// <summary>
        /// An empty or invalid first date falls back to 20 days ago, and an invalid second date to
        /// now. BETWEEN yields two quoted yyyy-MM-dd dates joined by AND; any other operator yields
        /// a single quoted date with a trailing space.
        /// </summary>
        public string parseDate() {
            DateTime dt1;
            if (!DateTime.TryParse(dateChooser.Text, out dt1)) {
                dt1 = DateTime.Now.AddDays(-20);
            }
            DateTime dt2;
            if (!DateTime.TryParse(date2Chooser.Text, out dt2)) {
                dt2 = DateTime.Now;
            }
            if (operatorDdl.SelectedValue == "BETWEEN")
                return "'" + dt1.ToString("yyyy-MM-dd") + "' AND '" + dt2.ToString("yyyy-MM-dd") + "'";
            else return "'" + dt1.ToString("yyyy-MM-dd") + "' ";
        }


        /// <summary>
        /// dateChooser serves as the value box for every type. Single quotes are doubled and 'like'
        /// wraps the value in percent signs, so ab'c becomes '%ab''c%'. Empty input returns an
        /// empty string, which getWhere treats as no condition.
        /// </summary>
        public string parseString() {
            if (dateChooser.Text != "") {
                string escaped = dateChooser.Text.Replace("'", "''");
                if (operatorDdl.SelectedValue == "like")
                    return "'%" + escaped + "%'";
                else return "'" + escaped + "'";
            } else {
                return "";
            }
        }
        /// <summary>
        /// Non-integer input returns an empty string, so the column is left out of the filter.
        /// </summary>
        public string parseInt() {
            int i;
            if (!int.TryParse(dateChooser.Text, out i)) {
                return "";
            } else return i.ToString();

        }

        // the isContractor is kind of screwed up, because it's actually returning isClient
        public string fkName(bool isContractor) {
            errMsg.Text = "";
            List<int> l;
            lqCyberioDataContext myContext2 = new lqCyberioDataContext();

            if (this.operatorDdl.SelectedItem.Value == "like")
                l = myContext2.TableOrganizations.Where(p => p.OrganizationName.Contains(this.dateChooser.Text)).Select(p => p.OrganizationId).ToList();
            else
                l = myContext2.TableOrganizations.Where(p => p.OrganizationName == this.dateChooser.Text).Select(p => p.OrganizationId).ToList();

            if (l.Count == 0)
                return " 0 = 1 ";

            string s = "(";
            foreach (int i in l)
                s += i.ToString() + ",";
            // Drops the trailing comma; the list cannot be empty here because of the check above.
            s = s.Remove(s.Length - 1);
            s += ")";
            if (isContractor)
                return " CustomerId in " + s;
            else
                return " ContractorId in " + s;
        }


        /// <summary>
        /// this method returns a string to be incorporate in linq "where" statement
        /// </summary>
        /// <returns>string</returns>
        public string getWhere(bool isContractor) {
            string strToReturn = "";
            switch (currType) {
                // The type-specific value is computed even for dot columns, but their result then
                // comes only from fkName.
                case DbType.DateTime: strToReturn = parseDate();
                    break;
                case DbType.Int32: strToReturn = parseInt();
                    break;
                case DbType.String: strToReturn = parseString();
                    break;
            }
            if (isSpecial)
                return fkName(isContractor);
            else
                if (strToReturn != "") {
                    errMsg.Text = "";
                    // For example, colName Quantity with operator > and input 5 gives 'Quantity >
                    // 5'.
                    return colName + " " + operatorDdl.SelectedItem.Value + " " + strToReturn;
                } else return strToReturn;



        }

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e) {
            // An owner must subscribe to clickedX first, because invoking it with no subscriber
            // throws.
            clickedX(this, EventArgs.Empty);
        }

    }
}
