using System.Collections.Generic;

namespace SELLEZO.Mobile.Infrastructure.Util
{
    public class SELLEZOAssemblyInfo
    {
        public static IList<string> Names
        {
            get
            {
                var result = new List<string>();
                result.Add("SELLEZO.Framework.Mobile.Model, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null");
                return result;
            }
        }
    }
}
