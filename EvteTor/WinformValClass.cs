/*
 * Validates text from WinForms fields. Each check shows a warning box titled with
 * UtilitiesClass.MsgHead and returns false at the first failure. Most checks run isAstring first,
 * so an empty field reports "is required" before any format message. valDateRange2 throws an
 * exception instead of returning false.
 */
using System;
using System.Windows.Forms;

namespace EvteTor
{
	/// <summary>
	/// Summary description for WinformValClass.
	/// </summary>
	class WinformValClass
	{
		/// <summary>
		/// Read once, when the instance is created.
		/// </summary>
		string MsgBoxHead = UtilitiesClass.MsgHead;
		public bool isAstring(string str, string item)
		{
			// Spaces count as content, so " " passes.
			if(str.Length < 1)
			{
				MessageBox.Show(item + " is required!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			else
			{
				return true;
			}
		}
		public bool isAlpha(string s, string item)
		{
			// An empty string passes because the loop never runs; "Jo3" fails at '3'.
			foreach(char c in s)
			{
				if(!Char.IsLetter(c))
				{
					MessageBox.Show(item + " - Only alphabets are required!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			return true;

		}
		private bool isCodeAlpha(string s, string item)
		{
			foreach(char c in s)
			{
				if(!Char.IsLetter(c))
				{
					MessageBox.Show(item + " - Only alphabets are required for 3 or 4 letters airport code!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			return true;

		}
		public bool isNumeric(string s, string item)
		{
			if(!isAstring(s, item))
			{
				return false;
			}
			else
			{
				foreach(char c in s)
				{
					// Signs and decimal points fail, so "-5" and "1.5" are rejected.
					if(!Char.IsDigit(c))
					{
						MessageBox.Show(item + " - only numbers are required!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}

				return true;
			}
		}
		
		public bool StrCmp(string strX, string strY, string itemX, string itemY)
		{
			if(!isAstring(strX, itemX))
			{
				return false;
			}
			else
			{
				if(!isAstring(strY, itemY))
				{
					return false;
				}
				else
				{
					// Compared without case, so "Lax" and "LAX" count as the same.
					if(strX.ToUpper() == strY.ToUpper())
					{
						MessageBox.Show(itemX + " and " + itemY + " can not be the same.", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
			}
			
			return true;
		}

		public bool isDate(string opsDate, string item)
		{
			if(!isAstring(opsDate, item))
			{
				return false;
			}
			else
			{
				try
				{
					// Parsed with the current culture; only FormatException is caught here.
					DateTime.Parse(opsDate);
					return true;
				}

				catch(FormatException)
				{
					MessageBox.Show(opsDate + " is not a valid date!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
		}
		public void valDateRange2(string opsDate, string eff, string dsc, string item)
		{
			// On a bad date, isDate has already shown its box, and this method then throws as
			// well.
			if(isDate(opsDate, item))
			{
				if(!isDateRange(opsDate, eff, dsc))
				{
					throw new Exception ("'"+ opsDate + "' should be between '" + eff + "' and '" + dsc + "'");
				}
			}
			
			else
			{
				throw new Exception (opsDate + " must be in correct date format. ex(mm/dd/yyyy)");
			}

		}

		public bool valDateRange(System.DateTime opsDate, System.DateTime eff, System.DateTime dsc)
		{
			bool inRange = false;
			// Inclusive at both ends: a date equal to eff or dsc is in range.
			if(!((opsDate.Ticks < eff.Ticks) || (opsDate.Ticks > dsc.Ticks)))
			{
				inRange = true;
			}

			return inRange;
		}
		
		private bool isDateRange(string opsDate, string eff, string dsc)
		{
			DateTime d = Convert.ToDateTime(opsDate);//the date for what the range is checking for
			// Only opsDate was checked beforehand, so a bad eff or dsc makes Convert.ToDateTime
			// throw.
			DateTime d1 = Convert.ToDateTime(eff);//start date
			DateTime d2 = Convert.ToDateTime(dsc);
	
			if((d >= d1) && (d <= d2)) 
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool isMilitaryTime(string mTime, string item)
		{
			int charPosition = 1;
			int aMilitaryTime;
			if(!isAstring(mTime, item))
			{
				return false;
			}
			else
			{
				// Exactly four characters are required.
				if(mTime.Length < 4)
				{
					MessageBox.Show(mTime + " must be 4 digit military time!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				else if(mTime.Length > 4)
				{
					MessageBox.Show(mTime + " must be 4 digit military time!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				else if(!isNumeric(mTime, item))
				{
					// isNumeric has already shown its own box, so a non-digit input produces two
					// boxes.
					MessageBox.Show(item + " - alphabets not allowed! Only integer!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				else
				{
					foreach(char anum in mTime)
					{
						// charPosition starts at 1, so the third character must be 0 to 5: "2360"
						// fails here.
						if((charPosition == 3) && (Char.GetNumericValue(anum) > 5))
						{
							MessageBox.Show(mTime + " must be a valid 4 digit military time!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return false;
						}
						charPosition ++;
					}
				
					aMilitaryTime = Convert.ToInt32(mTime);

					// Catches what the digit check allows: "2400" passes position 3 but 2400 is
					// above 2359; "0930" becomes 930 and passes.
					if(!((aMilitaryTime >= 0) &&(aMilitaryTime <= 2359)))
					{
						MessageBox.Show(mTime + " must be a valid 4 digit military time!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
	
				}
			}
			return true;
		}

		public bool isAirportCode(string code, string item)
		{
			if(!isAstring(code, item))
			{
				return false;
			}
			else
			{
				// Lengths 3 to 5 pass this check.
				if(code.Length < 3 || code.Length > 5)
				{
					MessageBox.Show(code + " is not a valid airport code!", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				if(code.Length == 3)
				{
					if(!isCodeAlpha(code, item))
					{
						return false;
					}
				}
				// Only 3- and 4-character codes must be all letters; 5-character codes are checked
				// for length alone.
				if(code.Length == 4)
				{
					if(!isCodeAlpha(code, item))
					{
						return false;
					}
				}
				return true;
			}
		}
	}
}
