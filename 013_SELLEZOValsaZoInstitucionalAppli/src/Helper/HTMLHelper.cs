/*
 * Converts an HTML fragment to plain text through HtmlStrip, a fixed chain of string and regex
 * rewrites. Source line breaks become spaces first, and head, script and style blocks are deleted.
 * Block tags become \r and table cells \t, remaining tags are dropped, a few entities are decoded,
 * and runs of breaks and tabs are shortened. Any exception, including the one raised by a null
 * input, yields an empty string.
 */
using System;
using System.Text.RegularExpressions;

namespace SELLEZO.ValsaZo.Institucional.Application.Helper
{
    public class HTMLHelper
    {

        public static string HtmlStrip(string input)
        {
            try
            {
                var S = input.Replace("<p>", "");
                S = S.Replace("</p>", "");
                // Flattening \r and \n to spaces lets the later .* patterns, which do not match
                // newlines, span a whole multi-line block.
                S = S.Replace("\r", " ");
                S = S.Replace("\n", " ");
                S = S.Replace("\t", string.Empty);

                S = Regex.Replace(S, @"( )+", " ");

                // Normalizing opening and closing tags such as < HEAD lang=x> to bare <head> and
                // </head> lets the block pattern match fixed text.
                S = Regex.Replace(S, @"<( )*head([^>])*>", "<head>", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"(<( )*(/)( )*head( )*>)", "</head>", RegexOptions.IgnoreCase);
                // The .* is greedy, so with two blocks everything from the first opening tag to
                // the last closing tag is removed.
                S = Regex.Replace(S, @"(<head>).*(</head>)", string.Empty, RegexOptions.IgnoreCase);

                S = Regex.Replace(S, @"<( )*script([^>])*>", "<script>", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"(<( )*(/)( )*script( )*>)", "</script>", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"(<script>).*(</script>)", string.Empty, RegexOptions.IgnoreCase);

                S = Regex.Replace(S, @"<( )*style([^>])*>", "<style>", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"(<( )*(/)( )*style( )*>)", "</style>", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"(<style>).*(</style>)", string.Empty, RegexOptions.IgnoreCase);

                S = Regex.Replace(S, @"<( )*td([^>])*>", "\t", RegexOptions.IgnoreCase);

                S = Regex.Replace(S, @"<( )*br( )*>", "\r", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"<( )*li( )*>", "\r", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"<( )*div([^>])*>", "\r\r", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"<( )*tr([^>])*>", "\r\r", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"<( )*p([^>])*>", "\r\r", RegexOptions.IgnoreCase);

                // Every tag still left, including closing tags like </td> and </div>, is deleted
                // here, after the block tags have been mapped.
                S = Regex.Replace(S, @"<[^>]*>", string.Empty, RegexOptions.IgnoreCase);

                S = Regex.Replace(S, @" ", " ", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"&bull;", " * ", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"&lsaquo;", "<", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"&rsaquo;", ">", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"&trade;", "(tm)", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"&frasl;", "/", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"&lt;", "<", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"&gt;", ">", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"&copy;", "(c)", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"&reg;", "(r)", RegexOptions.IgnoreCase);
                // Any other entity with two to six characters between & and ;, such as &amp; or
                // &#160;, is deleted rather than decoded.
                S = Regex.Replace(S, @"&(.{2,6});", string.Empty, RegexOptions.IgnoreCase);


                S = S.Replace("\n", "\r");

                S = Regex.Replace(S, @"(\r)( )+(\r)", "\r\r", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"(\t)( )+(\t)", "\t\t", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"(\t)( )+(\r)", "\t\r", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"(\r)( )+(\t)", "\r\t", RegexOptions.IgnoreCase);
                S = Regex.Replace(S, @"(\r)(\t)+(\r)", "\r\r", RegexOptions.IgnoreCase);
                // After this, a break followed by any run of tabs keeps a single tab.
                S = Regex.Replace(S, @"(\r)(\t)+", "\r\t", RegexOptions.IgnoreCase);

                string breaks = "\r\r\r";
                string tabs = "\t\t\t\t\t";
                // Pass n replaces runs of n+3 breaks with two and runs of n+5 tabs with four, so
                // five breaks become four in pass 0 and two in pass 1. S.Length is re-read as S
                // shrinks.
                for (int index = 0; index < S.Length; index++)
                {
                    S = S.Replace(breaks, "\r\r");
                    S = S.Replace(tabs, "\t\t\t\t");
                    breaks = breaks + "\r";
                    tabs = tabs + "\t";
                }

                return S;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
