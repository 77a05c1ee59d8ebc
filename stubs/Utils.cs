// Stand-in for the outside data-access runtime: the number, text and log helpers that the
// procedures call.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GeneXus.Utils {
   public static class NumberUtil
   {
      /// <summary>
      /// The number at the start of the text (after blanks), with decDelimiter as the decimal
      /// point; 0 when there is none.
      /// </summary>
      public static decimal Val( String text, String decDelimiter )
      {
         Match m = Regex.Match(text ?? "", @"^\s*([+-]?\d*(" + Regex.Escape(decDelimiter) + @"\d*)?)");
         String number = m.Groups[1].Value.Replace(decDelimiter, ".");
         return decimal.TryParse(number, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : 0 ;
      }

      public static decimal Round( decimal value, int decimals )
      {
         return Math.Round(value, decimals, MidpointRounding.AwayFromZero) ;
      }
   }

   public static class StringUtil
   {
      public static String RTrim( String text )
      {
         return ( text ?? "" ).TrimEnd(' ') ;
      }

      public static int StrCmp( String a, String b )
      {
         return String.CompareOrdinal(RTrim(a), RTrim(b)) ;
      }

      /// <summary>
      /// The value with that many decimals, right-aligned in length characters.
      /// </summary>
      public static String Str( decimal value, int length, int decimals )
      {
         return NumberUtil.Round(value, decimals).ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(length) ;
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( String source, Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }
}
