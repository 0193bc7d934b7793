/*
 * Code-behind whose Page_Load is empty, so loading adds no logic.
 */
using System;
using LANVOVEX.Bll;  

namespace LANVOVEX.admin
{
    public partial class DictEdit  : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
    	{
    	
    	}
    }
}
