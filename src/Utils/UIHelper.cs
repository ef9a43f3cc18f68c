/*
 * Static helpers for forms. They bind a combo box to a table or view by name, split the time since
 * a birth date into years, months and days, and make sure two fixed output folders exist.
 */
using ERPService.Entity;
using ERPService.Service;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ERPView.Utils
{
    public static class UIHelper
    {
        public static void SetComboData(ComboBox cmb, string viewTable)
        {
            try
            {
                // The whole named table or view becomes the combo's DataSource; display and value
                // members are not set here.
                EmpKatalogService kat = new EmpKatalogService();
                DataTable dt = kat.execSqlTableOrView(viewTable);
                kat = null;
                cmb.DataSource = dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public static Umur CalculateYourAge(DateTime Dob)
        {
            DateTime Now = DateTime.Now;
            int Years;
            DateTime bday;
            int Months;
            int Days;

            // Whole years: the difference of the years, less one while this year's birthday is
            // still ahead.
            Years = Now.Year - Dob.Year;
            if (Dob.AddYears(Years) > Now) Years--;

            bday = Dob.AddYears(Years);

            // For example, take a birth on day 15 of month 3 and today as day 10 of month 1, with
            // the years differing by 24. Years drops to 23. Adding 10 months reaches day 15 of
            // month 1, past today, so Months is 9. Days runs from day 15 of month 12 to today,
            // which is 26.
            Months = 0;
            for (int i = 1; i <= 12; i++)
            {
                if (bday.AddMonths(i) == Now)
                {
                    Months = i;
                    break;
                }
                else if (bday.AddMonths(i) >= Now)
                {
                    Months = i - 1;
                    break;
                }

            }

            // TimeSpan.Days drops any part of a day, and Now includes the time of day.
            Days = Now.Subtract(bday.AddMonths(Months)).Days;

            Umur umr =new Umur();
            umr.Year = Years;

            umr.Month = Months;
            umr.Day = Days;
            return umr;
        }

        public static string CheckFolderResult()
        {
            if (!Directory.Exists(@"c:\hasil"))
            {
                Directory.CreateDirectory(@"c:\hasil");
            }

            // The trailing backslash lets callers append a file name directly; CheckFolderPhoto
            // returns its path the same way.
            return @"c:\hasil\";
        }

        public static string CheckFolderPhoto()
        {
            if (! Directory.Exists(@"c:\photo") )
            {
                Directory.CreateDirectory(@"c:\photo");
            }

            return @"c:\photo\";
        }
        

    }
}
