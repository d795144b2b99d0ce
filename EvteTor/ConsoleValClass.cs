/*
 * Validates text typed at the console, one field at a time. Most checks print a tab-indented
 * reason to the console on failure and return false, so callers only need to test the result. Each
 * check first handles the empty case through isAstring, directly or through isNumeric, and then
 * adds a length, character or range rule. isTime, isFlags and isTTcol build on isNumeric, and
 * isAirportCode builds on isAlpha.
 */
using System;


namespace EvteTor
{
	public class ConsoleValClass
	{	
		/// <summary>
		/// Checks if the values entered is a valid 4 digit military time '0400'
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		public bool isTime(string time)
		{  
			int i = 1;
			bool b = this.isAstring(time);
			if(!b) { Console.WriteLine("\t Time is required!"); return false ;}	
			
			// Exactly four characters, so a longer digit string such as "01234" is refused here.
			b = time.Length == 4 ; 
			if(!b) { Console.WriteLine("\t '" + time + "' must be 4 digit military time"); return false;}	

			// On a non-digit, isNumeric prints its own message as well, so the user sees two
			// lines.
			b = this.isNumeric(time) ; 
			if(!b) { Console.WriteLine("\t Alphabets not allowed! Only integer."); return false ;}				
			
			
			// i counts characters from 1, so i == 3 is the tens-of-minutes digit, which must be 0
			// to 5: "0460" fails on '6'. Hours are left to the range check below, so "2400" gets
			// through this loop and is stopped by the 2359 limit.
			foreach (char a in time)
			{  
				b = i != 3 ; 
				if(!b) 
				{ 
					b = Char.GetNumericValue(a) <= 5 ; 
					if(!b) { Console.WriteLine("\t '" + time + "' must be a valid 4 digit military time"); return false ;}
				}
				i++ ;
			}

			// Four digits always fit in Int32.
			int iTime = Convert.ToInt32(time) ;	
			b =  iTime >= 0 &&  iTime <= 2359 ;	
			if(!b) { Console.WriteLine("\t '" + time + "' must be a valid 4 digit military time"); return false ;}			
			return true;
		}

		public bool StrCmp(string x, string y, string msg)
		{   
			// Compares ignoring case by uppercasing both strings. The result is reversed from the
			// usual sense: equal strings print msg and return false, and different strings return
			// true. For example, "lax" against "LAX" gives false.
			if(x.ToUpper() == y.ToUpper())
			{
				Console.WriteLine(msg)  ;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Validates a date in the form of 12/12/2004.
		/// </summary>
		/// <param name="opsDate"></param>
		/// <returns></returns> 
		public bool isDate(string opsDate)
		{ 
			bool b = this.isAstring(opsDate);
			if(!b) { Console.WriteLine("\t Date is required!"); return false ;}	
		
			// DateTime.Parse reads the text with the current culture, so whether "12/13/2004" is
			// valid depends on the machine's date order. Only FormatException is caught.
			try { DateTime.Parse(opsDate); return true ;} 
			catch (FormatException) { Console.WriteLine("\t '" + opsDate + "' is not a valid date!"); return false ;} 
		}

		public bool isAirportCode(string code)
		{   
			bool b = this.isAstring(code);
			if(!b) { Console.WriteLine("\t Airport code is required!"); return false ;}
			
			// Codes of 3 or 4 characters must be all letters, but a 5-character code may hold any
			// characters: "J1K" fails and "AB12C" passes.
			b = code.Length >= 3   && code.Length <= 5 ;
			if(!b) { Console.WriteLine("\t Airport code is not valid!"); return false ;}			
			
			b = code.Length != 3 ; 
			if(!b) {  b = this.isAlpha(code) ; if(!b) {  Console.WriteLine("\t Only alphabets allowed in 3 letter airport code!"); return false ;}	}

			b = code.Length != 4 ; 
			if(!b) {  b = this.isAlpha(code) ; if(!b) {  Console.WriteLine("\t Only alphabets allowed in 4 letter airport code!"); return false ;}	}
			return true;
		}

		public bool isCountryCode(string s)
		{   
			bool b = this.isAstring(s);
			if(!b) { Console.WriteLine("\t Country code is required!"); return false ;}

			// Only the length is tested, so "1A" passes.
			b = s.Length == 2 ; 
			if(!b) {Console.WriteLine("\t Country code must be two characters!"); return false;}
			return true;
		}

		public bool isProfile(string p)
		{   
			bool b = this.isAstring(p);
			if(!b) { Console.WriteLine("\t Profile is required!"); return false ;}
			return true;
		}

		public bool isCarrier(string c)
		{   
			bool b = this.isAstring(c);
			if(!b) { Console.WriteLine("\t Carrier is required!"); return false ;}
			return true;
		}

		public bool isFlags(string flags)
		{   
			bool b = this.isAstring(flags);
			if(!b) { Console.WriteLine("\t Flags is required!"); return false ;}

			b = this.isNumeric(flags) ;
			if(!b) { return false ; }
			
			return true;
		}

		/// <summary>
		/// Only Length is tested, so "   " counts as a string. A null argument throws
		/// NullReferenceException when Length is read.
		/// </summary>
		public bool isAstring(string str)
		{
			//This method ensures that the string is not empty.
			if ( str.Length < 1)  
			{
				//We return false to indicate that the string is empty.
				return false;
			}
			return true;
		}

		public bool isAlpha(string code)
		{   bool b = this.isAstring(code);
			if(!b) { Console.WriteLine("\t This field can not be empty!"); return false ;}
			
			foreach (char a in code)
			{
				b = Char.IsLetter(a) ; 
				// Returns false with no message; isAirportCode prints its own.
				if(!b) { return false ;}
			}
			return true;
		}

		public bool isNumeric(string s)
		{   
			bool b = this.isAstring(s);
			if(!b) { Console.WriteLine("\t This field can not be empty!"); return false ;}
			
			foreach (char a in s)
			{   
				// Char.IsDigit rejects signs and decimal points, so "-5" and "1.5" fail while
				// "007" passes.
				b = Char.IsDigit(a) ; 
				if(!b) { Console.WriteLine("\t Only positive integer allowed!"); return false ;}
			}

			return true;
		}

		public bool isInteger(string s)
		{	
			bool b = this.isAstring(s);
			if(!b) { Console.WriteLine("\t This field can not be empty!"); return false ;}
			
			// Int32.Parse accepts a sign and surrounding spaces, so " -12 " is valid. The bare
			// catch also turns overflow into "Invalid entry!".
			try { Int32.Parse(s); return true ; }
			catch {Console.WriteLine("\t Invalid entry!"); return false ;}
		}

		public bool isDouble(string s)
		{	
			bool b = this.isAstring(s);
			if(!b) { Console.WriteLine("\t This field can not be empty!"); return false ;}
			
			// The decimal separator follows the current culture.
			try { Double.Parse(s); return true ; }
			catch {Console.WriteLine("\t Invalid entry!"); return false ;}
		}

		public bool isFloat(string s)
		{	
			bool b = this.isAstring(s);
			if(!b) { Console.WriteLine("\t This field can not be empty!"); return false ;}
			
			try { Single.Parse(s); return true ; }
			catch {Console.WriteLine("\t Invalid entry!"); return false ;}
		}

		public bool isTTcol(string s)
		{   
			bool b = this.isNumeric(s);
			if (!b)  return false ;
			
			b = this.isNumeric(s);
			if(b)
			{
				// Digits only, so no sign; an input too long for Int32 fails the parse and is
				// rejected with the range message.
				int i ;
				// The accepted range is 1 to 30, and leading zeros are allowed: "030" gives 30 and
				// passes, while "0" and "31" fail.
				b = Int32.TryParse(s, out i) && i >=1 && i <= 30 ;
				if(!b) { Console.WriteLine("\t " + s + " is beyond the boundary!") ; return false ;}	
			}
			
			return true ;
		}
	}
}
