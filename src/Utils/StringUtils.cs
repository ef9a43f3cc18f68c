/*
 * Text helpers for the view layer: spelling out rupiah amounts in Indonesian words, wrapping and
 * padding text to fixed widths, and removing characters from strings bound for SQL. The methods
 * are static, independent of each other and keep no state. AlignText only selects a branch in
 * AppendText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ERPView.Utils
{
    public static class StringUtils
    {
        public enum AlignText { LEFT, RIGHT, CENTER }

        /// <summary>
        /// Spells out a non-negative amount by reading its digits right to left. Each position t,
        /// counted from 1 at the right, picks units, tens or hundreds by t % 3, and each step's
        /// words are prepended to hasil. Scale words come from tingkat, which covers integer parts
        /// of up to 15 digits. For example, 1,250,000 gives "Satu juta dua ratus lima puluh ribu
        /// rupiah".
        /// </summary>
        public static string Terbilang(decimal d)
        {
            string[] satuan = { "nol", "Satu", "Dua", "Tiga", "Empat", "Lima", "Enam", "Tujuh", "Delapan", "Sembilan" };
            string[] belasan = { "Sepuluh", "Sebelas", "Dua Belas", "Tiga Belas", "Empat Belas", "Lima Belas", "Enam Belas", "Tujuh Belas", "Delapan Belas", "Sembilan Belas" };
            string[] puluhan = { "", "", "Dua Puluh", "Tiga Puluh", "Empat Puluh", "Lima Puluh", "Enam Puluh", "Tujuh Puluh", "Delapan Puluh", "Sembilan Puluh" };
            string[] tingkat = { "", "Ribu", "Juta", "Milyar", "Triliyun" };

            string hasil = "";

            decimal frac = d - decimal.Truncate(d);

            // Cents are rounded half to even, so a fraction of .125 becomes 12. They follow
            // "Rupiah" in words, with "sen" in place of the "rupiah" of their own spelling.
            if (frac != 0.0m)
            {
                // For example, with 10.50 the cents 50 spell as "Lima puluh rupiah", become "Lima
                // puluh sen", and the final result is "Sepuluh rupiah lima puluh sen".
                hasil = "Rupiah " + Terbilang(decimal.Round(frac * 100)).Replace("rupiah", "sen");
            }
            else
            {
                hasil = "Rupiah";
            }

            int n = 0;
            int t = 0;

            // Truncate drops the cents, so angka holds only integer digits.
            string angka = decimal.Truncate(d).ToString();
            // Set when all three digits of a group are zero, so that group's scale word is left
            // out. For example, 1,000,000 reads "Satu juta rupiah" with no "ribu".
            bool null_count = false;
            for (int i = angka.Length; i > 0; i--)
            {
                string subhasil = "";
                n = System.Convert.ToInt32(angka.Substring(i - 1, 1));
                t = angka.Length - i + 1;

                switch (t % 3)
                {
                    case 1: //satuan                          
                        null_count = false;
                        if (i == 1)
                        {
                            subhasil = satuan[n] + " ";
                        }
                        else if (angka.Substring(i - 2, 1) == "1")
                        {
                            // A units digit with a 1 to its left becomes a teen word. The tens
                            // step then adds only a space, because puluhan[1] is empty.
                            subhasil = belasan[n] + " ";
                        }
                        else if (n > 0)
                        {
                            subhasil = satuan[n] + " ";
                        }
                        else
                        {
                            null_count = true;
                            if (i > 1 && angka.Substring(i - 2, 1) != "0")
                            {
                                null_count = false;
                            }
                            if (i > 2 && angka.Substring(i - 3, 1) != "0")
                            {
                                null_count = false;
                            }
                            subhasil = "";
                        }
                        if (!null_count && t > 1)
                        {
                            // Only a four-digit number starting with 1 becomes "Seribu" instead of
                            // "Satu Ribu". For example, 1,500 gives "Seribu lima ratus rupiah",
                            // but 1,000,000 still reads "Satu juta".
                            if (angka.Length == 4 && angka.Substring(0, 1) == "1")
                            {
                                subhasil = "Se" + tingkat[(int)decimal.Round(new decimal(t) / 3)] + " ";
                            }
                            else
                            {
                                // t / 3 is integer division, so t = 4, 7, 10 and 13 map to Ribu,
                                // Juta, Milyar and Triliyun.
                                subhasil = subhasil + tingkat[(int)decimal.Round(new decimal(t / 3))] + " ";
                            }
                        }
                        hasil = subhasil + hasil;
                        break;
                    case 2: //puluhan
                        if (n > 0)
                        {
                            hasil = puluhan[n] + " " + hasil;
                        }
                        break;
                    case 0: //ratusan
                        if (n > 0)
                        {
                            // A hundreds digit of 1 gives "Seratus" instead of "Satu Ratus".
                            if (n == 1)
                                hasil = "Seratus " + hasil;
                            else
                                hasil = satuan[n] + " Ratus " + hasil;
                        }
                        break;
                    default:
                        break;
                }

            }
            // Lower-casing also affects the scale words and "Rupiah"; only the first letter is
            // raised again afterwards.
            hasil = hasil.Trim().ToLower();
            if (hasil.Length > 0)
                hasil = hasil.Substring(0, 1).ToUpper() + hasil.Substring(1, hasil.Length - 1);
            return hasil;
        }
        /// <summary>
        /// Greedy word wrap on single spaces. A word joins the current row while the trimmed row
        /// plus a space and the word fits in lebar; otherwise the row is closed and the word starts
        /// a new one. For example, lebar 10 and "aku suka makan nasi" give "aku suka" and "makan
        /// nasi". Empty input yields a list with one empty row.
        /// </summary>
        public static List<string> WrapText(string valueStr, int lebar)
        {
            int totalRow = 0;
            int no = 1;
            StringBuilder sbVRow = new StringBuilder();
            List<string> listWrap = new List<string>();
            string[] words = valueStr.Trim().Split(' ');
            foreach (string word in words)
            {
                totalRow = (sbVRow.ToString().Trim() + " " + word.Trim()).Length;
                // A word on an empty row stays on it, however long.
                if (totalRow <= lebar || sbVRow.Length == 0)
                {
                    sbVRow.Append(word + " ");
                }
                else
                {
                    listWrap.Add(sbVRow.ToString().Trim());
                    sbVRow.Clear();
                    sbVRow.Append(word + " ");
                }
                // The last row is added when the final word is reached, because the loop has no
                // step after it.
                if (no == words.Length)
                {
                    listWrap.Add(sbVRow.ToString().Trim());
                }
                no = no + 1;
            }
            return listWrap;
        }
        /// <summary>
        /// Pads str to lebar on the chosen side. CENTER ignores lebar and prepends half the space
        /// left in LebarRow, with no right padding. For example, "ABC" with LebarRow 11 becomes
        /// four spaces followed by "ABC".
        /// </summary>
        public static string AppendText(string str, int lebar, int LebarRow, AlignText alg)
        {
            str = str.Trim();
            if (str.Length >= lebar)
            {
                // Text as long as lebar or longer is returned whole rather than cut, so callers
                // can get rows wider than lebar.
                return str.Substring(0, str.Length);
            }
            else if (alg == AlignText.LEFT)
            {
                return str.PadRight(lebar, ' ');
            }
            else if (alg == AlignText.RIGHT)
            {
                return str.PadLeft(lebar, ' ');
            }
            else
            {
                int remainSpace = (LebarRow - str.Length) / 2;
                return str.PadLeft(str.Length + remainSpace, ' ');
            }
            
        }
        /// <summary>
        /// Removes every ';' and '-' from the string; for example, "a-b;c" becomes "abc". Hyphens
        /// in ordinary values, such as negative numbers, are removed too.
        /// </summary>
        public static string CleanSQLInjectStr(string sql)
        {
            string[] invalidChars = { ";", "-" };
            foreach (string invalidChar in invalidChars)
            {
                sql = sql.Replace(invalidChar, string.Empty);
            }
            return sql;
        }
    }
}
