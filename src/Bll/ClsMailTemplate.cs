/*
 * Loads one mail template's HTML from the database, matched by the enum value's number, and wraps
 * content in it by replacing [Content]; a missing template returns the content unwrapped.
 */
using System.Linq;
using LANVOVEX.Dal;

namespace LANVOVEX.Bll
{
    public class ClsMailTemplate
    {
        private string _Html;

        public ClsMailTemplate(Utils.MailTemplate template)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                _Html = db.TableMailTemplates.Where(o => o.MailTemplateId == (int)template).Select(o => o.TemplateHtml).FirstOrDefault();
            }
        }

        public string getHtmlWithContent(string content)
        {
            return _Html == null ? content : _Html.Replace("[Content]", content);
        }
    }
}
