/*
 * Offers independent, stateless yes/no checks on dates, email addresses, file extensions, digit
 * strings, web addresses and IPv4 addresses. Several are simple string tests rather than full
 * parsers.
 */
using System;
using System.Text.RegularExpressions;

namespace EvteTor
{
	public class GenValidationClass
	{
		/// <summary>
		/// Parsing follows the current culture. Only FormatException is caught, so a null string
		/// raises ArgumentNullException to the caller.
		/// </summary>
		public bool isDate(string opsDate)
		{
    		try
    			{
      			 	DateTime.Parse(opsDate);
       				return true;
   				} catch (FormatException)
    				{
					return false;
   					}
		}
		
		public bool isOpenDateRange(DateTime opsDate)
		{
			string strCurrDate = System.DateTime.Now.ToShortDateString();
			
			// Round-tripping today's short date gives today at midnight, and only the day of
			// opsDate is compared, so any time today passes and tomorrow fails.
			if (opsDate.Date.Ticks > Convert.ToDateTime(strCurrDate).Ticks) {return false;} else {return true;}
		}

		/// <summary>
		/// Equal instants return true, so an expiry on the opening moment is accepted.
		/// </summary>
		public bool isExpireDateRange(DateTime openDate, DateTime expireDate)
		{
			if (openDate.Ticks > expireDate.Ticks) {return false;} else {return true;}
		}
		
		/// <summary>
		/// Both bounds are inclusive. Convert.ToDateTime turns null into DateTime.MinValue and
		/// throws on unparsable text.
		/// </summary>
		private bool isDateRange2(string opsDate, string eff, string dsc)
		{
			DateTime ChkDate = Convert.ToDateTime(opsDate);
			DateTime EffDate = Convert.ToDateTime(eff);
			DateTime DscDate = Convert.ToDateTime(dsc);

			if (ChkDate >= EffDate && ChkDate <=DscDate)
				{return true;} else
				{return false;}
		}

		public bool isValidEmail(string str) //just checks if . and @ is present before trying to send email
		{
			// The last "." must be at index 3 or later, and "@" must not come first.
			if (str.LastIndexOf(".") > 2 && str.IndexOf("@") > 0 ) {return true;} else {return false;}
		}

		/// <summary>
		/// The same shallow test as isValidEmail, plus a required corp.example ending that is
		/// matched case-sensitively.
		/// </summary>
		public bool isValidMilaroEmail(string str) //check if xyz@corp.example
		{
			if (str.LastIndexOf(".") > 2 && str.IndexOf("@") > 0 && str.EndsWith("corp.example") ) {return true;} else {return false;}
		}
		
		public  bool IsValidEmail(string email)
        {
            string pat = @"^[-a-zA-Z0-9][-.a-zA-Z0-9]*@[-.a-zA-Z0-9]+(\.[-.a-zA-Z0-9]+)*\.
                (com|edu|info|gov|int|mil|net|org|biz|name|museum|coop|aero|pro|tv|[a-zA-Z]{2})$";
            Regex regex = new Regex(pat, RegexOptions.IgnorePatternWhitespace);
            bool isValidEmailID = false;

            if (string.IsNullOrEmpty(email))
            {
                isValidEmailID = false;
            }
            else
            {
                isValidEmailID = regex.IsMatch(email);
            }
            return isValidEmailID;
        }
		
		public bool isImage(string str)
		{
			string strToLower = str.ToLower();
			if (strToLower.EndsWith(".jpeg") || strToLower.EndsWith(".jpg") || strToLower.EndsWith(".bmp") ||
					strToLower.EndsWith(".gif") || strToLower.EndsWith(".png") || strToLower.EndsWith(".ico") ||
							strToLower.EndsWith(".swf") || strToLower.EndsWith(".psd")) {return true;} else {return false;}
		}
		
		/// <summary>
		/// Any non-empty string passes, including whitespace only. A null string throws.
		/// </summary>
		public bool isAstring(string str)
		{
			if (str.Length < 1) 
			{
				return false;
			} else {return true;}
		}
		
		/// <summary>
		/// True means the strings differ once both are upper-cased, and false means they are equal.
		/// </summary>
		public bool StrCmp(string x, string y)
		{
			if (x.ToUpper() == y.ToUpper()) {return false;} else {return true;}
		}
		
		/// <summary>
		/// Signs, decimal points and spaces fail. char.IsDigit also accepts non-ASCII decimal
		/// digits.
		/// </summary>
		public bool isNumeric(string s)
		{
			if (!isAstring(s)) 
			{
				return false;
			} 
			else 
			{
				foreach(char i in s)
				{
					if(!char.IsDigit(i))
					{
						return false;
					}
				}
				return true;
			}
		}
		
		/// <summary>
		/// Anchored only at the start, so any text after a valid prefix still matches.
		/// </summary>
		public bool isWebsite(string site)
		{
			const string isWebsitePat = @"^http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?";
		        Regex reg = new Regex(isWebsitePat);
		        if (reg.IsMatch(site)) 
		        {
		            return true;
	        	}
	        	else 
	        	{
	            	return false;
	       		} 
		}
		
		public  bool IsValidIP(string addr)
        	{
			string ipPat = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
            		Regex regex = new Regex(ipPat);
            		bool isValidIPAddress = false;

            		if (addr == "")
            		{
                		isValidIPAddress = false;
            		}
            		else
            		{
                		isValidIPAddress = regex.IsMatch(addr, 0);
            		}
            		return isValidIPAddress;
        	}
		
		
	}
}
