/*
 * Prints a flat list of StringInfo entries as text, paging through the list. Each non-empty entry
 * is drawn to the right of the previous one, and an empty entry starts a new line. OnBeginPrint
 * resets the position in the list, and each OnPrintPage call continues from where the previous
 * page stopped.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace Zallanex.OFS.OFSC.Services.Print
{
    public class Document : PrintDocument
    {
        public Document()
        {
            strArrList = new ArrayList();
        }

        /// <summary>
        /// Every entry must be a StringInfo, because OnPrintPage casts each item without checking.
        /// </summary>
        private ArrayList strArrList;
        public ArrayList StrArrList
        {
            set
            {
                strArrList = value;
            }
            get
            {
                return strArrList;
            }
        }

        /// <summary>
        /// Index of the next entry to print. It carries over between OnPrintPage calls, so the next
        /// page resumes from this entry.
        /// </summary>
        int iterator;
        /// <summary>
        /// Height of the tallest font on the current line. An empty entry moves down by this
        /// amount.
        /// </summary>
        float lineHeight;


        protected override void OnBeginPrint(PrintEventArgs ev)
        {
            base.OnBeginPrint(ev);
            iterator = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs ev)
        {
            base.OnPrintPage(ev);
            float topMargin, leftMargin, bottomMargin;
            StringInfo currStr;

            topMargin = (ev.MarginBounds.Top);
            leftMargin = (ev.MarginBounds.Left);
            bottomMargin = (ev.MarginBounds.Bottom);

            while (iterator < strArrList.Count)
            {
                currStr = (StringInfo)strArrList[iterator];
                // The horizontal position is never checked against the right margin, so only empty
                // entries move output to a new line.
                if (currStr.Str == "")
                {
                    leftMargin = ev.MarginBounds.Left;
                    topMargin = topMargin + lineHeight;
                }
                else
                {
                    // The first entry of a line sets the height, and later entries on that line
                    // can only raise it. For example, fonts of 12 then 10 give a line height of
                    // 12.
                    if (leftMargin == ev.MarginBounds.Left || lineHeight < currStr.StrFont.GetHeight())
                        lineHeight = currStr.StrFont.GetHeight();
                    ev.Graphics.DrawString
                        (currStr.Str, currStr.StrFont, Brushes.Black, leftMargin, topMargin);
                    leftMargin = leftMargin + ev.Graphics.MeasureString(currStr.Str, currStr.StrFont).Width;
                }

                iterator++;

                // The bottom check runs after the increment, so the entry that pushes past the
                // bottom is consumed. With top 100, bottom 1000 and a line height of 20, the page
                // stops after 45 empty entries.
                if (topMargin >= bottomMargin)
                    break;
            }

            if (iterator >= StrArrList.Count)
                ev.HasMorePages = false;
            else
                ev.HasMorePages = true;
        }
    }
}
