/*
 * Maps a string key to a DevExpress text box paired with the field name it edits.
 */
using System.Collections.Generic;
using DevExpress.Web.ASPxEditors;

namespace LANVOVEX
{
    public class EditFormControl
    {
        public ASPxTextBoxBase mControl;
        public string mFieldName;
    }

    public class EditFormDictionary : Dictionary<string, EditFormControl>
    {
    }
}
