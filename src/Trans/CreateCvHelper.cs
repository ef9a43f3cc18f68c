/*
 * Fills Excel CV sheets, one per person in cvpList, from the workbook templates TEMP_NORRORO.xlsx
 * and TEMP_GLOBAL.xlsx through Office interop. Each Build method first saves a copy of its
 * template as the output file. For each person it then opens a fresh copy of the template and
 * writes that person's fields and photo into its TEMPLATE sheet. Three helpers then find the
 * person's record in cvHistList by emp_id and write the education, work and family rows, each
 * block from a fixed start row. The filled sheet is copied into the output. The caller must set
 * both lists before building, and cvHistList needs a record for every empId in cvpList.
 */
using ERPService.DataReport;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ERPView.Utils;

using ERPService.Entity;


namespace ERPView.Trans
{
    /// <summary>
    /// Keeps no Excel objects between calls: each Build method starts and quits its own Excel
    /// instance, and the methods share only the start-row fields and the two lists.
    /// </summary>
    public class CreateCvHelper
    {
        /// <summary>
        /// These are the first rows of each history block in TEMP_NORRORO.xlsx. They must match
        /// the template layout.
        /// </summary>
        private int startRowPendidikan = 17;
        /// <summary>
        /// With these starts the education block has rows 17 to 22 and the work block has rows 23
        /// to 28 before the next block begins.
        /// </summary>
        private int startRowPekerjaan = 23;
        private int startRowKeluarga = 29;

        /// <summary>
        /// Start rows for the same three blocks in TEMP_GLOBAL.xlsx: education can use rows 16 to
        /// 25 and work rows 26 to 33 before a longer list reaches the next block's first row.
        /// </summary>
        private int startRowPendidikan_Global = 16;
        private int startRowPekerjaan_Global = 26;
        private int startRowKeluarga_Global = 34;


        /// <summary>
        /// cvpList decides which sheets are made and in what order, and cvHistList supplies each
        /// person's history, matched by emp_id.
        /// </summary>
        public List<CvPerson> cvpList { get; set; }
        public List<CvRiwayat> cvHistList { get; set; }

        public void BuildCvMaster_NORRORO()
        {
            Application excelApp;
            // The template is read from the process's current working directory, not from the
            // executable's folder.
            string templatePath = Path.Combine(Directory.GetCurrentDirectory(), "TEMP_NORRORO.xlsx");
            string outPath = Utils.UIHelper.CheckFolderResult() + "hasil_norroro.xlsx";

            string dirPhoto = Utils.UIHelper.CheckFolderPhoto();

            excelApp = new Application();
            try
            {
                // SaveAs turns the output into a copy of the template, and its TEMPLATE sheet
                // serves only as a place to insert before until it is deleted after the loop.
                Workbook mWorkBookOut = excelApp.Workbooks.Open(templatePath);
                mWorkBookOut.SaveAs(outPath);


                Worksheet workSheetDt = null;
            
                int i = 1;

                foreach (var x in cvpList)
                {
                    // The template is reopened for each person so every sheet starts from unfilled
                    // cells, and Close(false) below discards the edits so the template file stays
                    // unchanged.
                    Workbook mWorkBookIn = excelApp.Workbooks.Open(templatePath);
                    workSheetDt = mWorkBookIn.Worksheets["TEMPLATE"];


                    workSheetDt.Range["C4"].Value = x.namaSiswaIndo;
                    workSheetDt.Range["C5"].Value = x.namaSiswaJPN;
                    workSheetDt.Range["C6"].Value = x.tglLahirJPN;
                    workSheetDt.Range["K6"].Value = x.usia;
                    workSheetDt.Range["C7"].Value = x.birthPlaceJPN;
                    workSheetDt.Range["K7"].Value = "インドネシア";
                    workSheetDt.Range["C8"].Value = x.addressLine;
                    workSheetDt.Range["C9"].Value = x.sexJPN;

                    workSheetDt.Range["H9"].Value = x.tinggiBadan;
                    workSheetDt.Range["K9"].Value = x.beratBadan;

                    workSheetDt.Range["D10"].Value = x.mataKanan;
                    workSheetDt.Range["F10"].Value = x.mataKiri;
                    workSheetDt.Range["H10"].Value = x.golDarah;

                    workSheetDt.Range["K10"].Value = x.statusNikahJPN;

                    workSheetDt.Range["K11"].Value = x.pddkAkhirJPN;
                    workSheetDt.Range["H11"].Value = x.is_lemah_warna;
                    workSheetDt.Range["C11"].Value = x.tangan_dominan_jpn;
                
                    workSheetDt.Range["C12"].Value = x.hobiJPN;

                    workSheetDt.Range["H12"].Value = x.olahragaJPN;

                    workSheetDt.Range["K12"].Value = x.agama_desc_japan;

                    workSheetDt.Range["C13"].Value = x.merokok_jpn;
                
                    // Joins the two study values, e.g. "A" and "B" become "A (B)".
                    workSheetDt.Range["K13"].Value = string.Format("{0} ({1})", x.lamaBelajarJapan, x.periodeBelajarJapan);

                    // Embeds rather than links the photo named after empId, e.g. empId 1024 gives
                    // the photo folder string followed by "1024.jpg", built by plain
                    // concatenation. Left, top, width and height are in points.
                    workSheetDt.Shapes.AddPicture(string.Format("{0}{1}.jpg", dirPhoto, x.empId), MsoTriState.msoFalse,
                                                       MsoTriState.msoCTrue, 487, 72, 127, 173);

                    SetHistPendidikan(workSheetDt, x.empId);
                    SetHistPekerjaan(workSheetDt, x.empId);
                    SetHistKeluarga(workSheetDt, x.empId);

                    // Excel sheet names must be unique within a workbook and at most 31 characters
                    // long: a longer name is cut to 31, duplicate names make this assignment fail.
                    workSheetDt.Name = x.namaSiswaIndo.Length > 31 ? x.namaSiswaIndo.Substring(0, 31) : x.namaSiswaIndo;

                    workSheetDt.PageSetup.PaperSize = XlPaperSize.xlPaperA4;
                    // Limits printing to A1:M36, the range the NORRORO cells above fall in.
                    workSheetDt.PageSetup.PrintArea = "A1:M36";
                    // Copy inserts before the output's sheet i, and i grows by one per person, so
                    // the sheets land in cvpList order: the first at position 1, the second before
                    // the sheet now at position 2, and so on, all ahead of the template's own
                    // sheets.
                    workSheetDt.Copy(mWorkBookOut.Worksheets[i]);


                    mWorkBookIn.Close(false);
                    i++;
                }
                // Removes the TEMPLATE sheet brought in by SaveAs, so the output keeps the filled
                // sheets and any other sheets the template holds.
                workSheetDt = mWorkBookOut.Worksheets["TEMPLATE"];
                workSheetDt.Delete();

                mWorkBookOut.Save();
                // Close(true) saves again after the explicit Save. Quit, in finally, ends the
                // Excel instance started above, also when a candidate fails.
                mWorkBookOut.Close(true);
            }
            finally
            {
                excelApp.Quit();
            }

        }

        /// <summary>
        /// Takes the first cvHistList record whose emp_id matches. A missing record throws
        /// ArgumentOutOfRangeException at [0], and later duplicates are ignored. A null or empty
        /// education list leaves the block blank. Otherwise entry n goes to row startRowPendidikan
        /// + n, e.g. three entries fill rows 17, 18 and 19 in columns B, H and L.
        /// </summary>
        private void SetHistPendidikan(Worksheet sh, long empId)
        {

            var selRes = from p in cvHistList
                         where p.emp_id == empId
                         select p;

            var pendList = selRes.ToList()[0].pendidikan;

            if (pendList == null) return;

            if (pendList.Count == 0) return;

            int rws = startRowPendidikan;
            foreach (var x in pendList)
            {
                sh.Range["B" + rws.ToString()].Value = x.periode_jpn;
                sh.Range["H" + rws.ToString()].Value = x.nama_sekolah;
                sh.Range["L" + rws.ToString()].Value = x.jurusan_jpn;
                rws += 1;
            }
        }

        /// <summary>
        /// Uses the same lookup and null-or-empty rule as SetHistPendidikan. Work entries start at
        /// row 23 and fill columns B, H and L, one row per entry.
        /// </summary>
        private void SetHistPekerjaan(Worksheet sh, long empId)
        {

            var selRes = from p in cvHistList
                         where p.emp_id == empId
                         select p;

            var pendList = selRes.ToList()[0].pekerjaan;

            if (pendList == null) return;

            if (pendList.Count == 0) return;

            int rws = startRowPekerjaan;

            foreach (var x in pendList)
            {
                sh.Range["B" + rws.ToString()].Value = x.periode_jpn;
                sh.Range["H" + rws.ToString()].Value = x.nama_perusahaan;
                sh.Range["L" + rws.ToString()].Value = x.posisi_pekerjaan_jpn;
                rws += 1;
            }
        }

        private void SetHistKeluarga(Worksheet sh, long empId)
        {
            var selRes = from p in cvHistList
                         where p.emp_id == empId
                         select p;

            var keluargaList = selRes.ToList()[0].keluarga;

            if (keluargaList == null) return;

            if (keluargaList.Count == 0) return;

            int rws = startRowKeluarga;

            foreach (var x in keluargaList)
            {
                sh.Range["B" + rws.ToString()].Value = x.keluarga_desc_japan;
                sh.Range["E" + rws.ToString()].Value = x.nama;
                sh.Range["I" + rws.ToString()].Value = string.Format("{0} 才", x.usia);
                sh.Range["K" + rws.ToString()].Value = x.pekerjaan_jpn;
                rws += 1;
            }
        }

        /// <summary>
        /// Follows the same flow as BuildCvMaster_NORRORO, with TEMP_GLOBAL.xlsx and different cell
        /// addresses. It also writes phone, passport, size and record fields, uses the print area
        /// A1:R48, and writes its output to hasil_global.xlsx.
        /// </summary>
        public void BuildCvMaster_GLOBAL()
        {
            Application excelApp;
            string templatePath = Path.Combine(Directory.GetCurrentDirectory(), "TEMP_GLOBAL.xlsx");
            string outPath = Utils.UIHelper.CheckFolderResult() + "hasil_global.xlsx";

            string dirPhoto = Utils.UIHelper.CheckFolderPhoto();

            
            excelApp = new Application();
            try
            {
                Workbook mWorkBookOut = excelApp.Workbooks.Open(templatePath);
                mWorkBookOut.SaveAs(outPath);


                Worksheet workSheetDt = null;

                int i = 1;
                foreach (var x in cvpList)
                {
                    Workbook mWorkBookIn = excelApp.Workbooks.Open(templatePath);
                    workSheetDt = mWorkBookIn.Worksheets["TEMPLATE"];

                    workSheetDt.Range["B5"].Value = x.namaSiswaJPN;
                    workSheetDt.Range["B6"].Value = x.namaSiswaIndo;
                    workSheetDt.Range["J6"].Value = x.sexJPN;
                    workSheetDt.Range["K6"].Value = x.birthPlaceJPN;
                    workSheetDt.Range["L7"].Value = x.usia;
                    workSheetDt.Range["N6"].Value = x.tglLahirJPN;
                    workSheetDt.Range["O8"].Value = x.statusNikahJPN;
                    workSheetDt.Range["O11"].Value = x.noHP;
                    workSheetDt.Range["B9"].Value = x.addressLine;
                    // Keeps only the text before the first space, e.g. "6 months" gives "6", and a
                    // null value throws here.
                    workSheetDt.Range["A22"].Value = x.lamaBelajarJapan.Split(' ')[0];                
                
                    workSheetDt.Range["C22"].Value = x.periodeBelajarJapan;
                    workSheetDt.Range["I22"].Value = x.hobiJPN;

                
                    workSheetDt.Range["L42"].Value = x.isPernahKeLuarNegeri;
                    workSheetDt.Range["Q42"].Value = x.noPassport;

                    //B45 = MATA KANAN
                    //D45 = MATA KIRI
                    //E45 = TINGGI BADAN
                    //G45 = BERAT BADAN
                    //M45 = GOL DARAH
                    //I45 = UKURAN PAKAIAN GANTI
                    //K45 = UKURAN KAKI
                    //O45 = PERNAH PENJARA
                    //P45 = AGAMA
                    //R45 = MENGGAMBAR

                    workSheetDt.Range["B45"].Value = x.mataKanan;
                    workSheetDt.Range["D45"].Value = x.mataKiri;
                    workSheetDt.Range["E45"].Value = x.tinggiBadan;
                    workSheetDt.Range["G45"].Value = x.beratBadan;
                    workSheetDt.Range["M45"].Value = x.golDarah;
                    workSheetDt.Range["I45"].Value = x.uk_pgg;
                    workSheetDt.Range["K45"].Value = x.uk_sepatu;
                    workSheetDt.Range["O45"].Value = x.is_kriminal;
                    workSheetDt.Range["P45"].Value = x.agama_desc_japan;
                    workSheetDt.Range["R45"].Value = x.tangan_dominan_jpn;

                    // Uses the same photo rule as the NORRORO sheet, placed and sized for this
                    // layout's photo box.
                    workSheetDt.Shapes.AddPicture(string.Format("{0}{1}.jpg", dirPhoto, x.empId), MsoTriState.msoFalse,
                                           MsoTriState.msoCTrue, 550, 83, 118, 160);

                    SetHistPendidikan_Global(workSheetDt, x.empId);
                    SetHistPekerjaan_Global(workSheetDt, x.empId);
                    SetHistKeluarga_Global(workSheetDt, x.empId);

                    // Cuts the sheet name to 31 characters, e.g. a 40-character name keeps its
                    // first 31.
                    workSheetDt.Name = x.namaSiswaIndo.Length > 31 ? x.namaSiswaIndo.Substring(0, 31) : x.namaSiswaIndo;

                    workSheetDt.PageSetup.PaperSize = XlPaperSize.xlPaperA4;
                    workSheetDt.PageSetup.PrintArea = "A1:R48";
                    workSheetDt.Copy(mWorkBookOut.Worksheets[i]);


                    mWorkBookIn.Close(false);
                    i++;
                }
                workSheetDt = mWorkBookOut.Worksheets["TEMPLATE"];
                workSheetDt.Delete();

                mWorkBookOut.Save();
                mWorkBookOut.Close(true);
            }
            finally
            {
                excelApp.Quit();
            }

        }

        /// <summary>
        /// Uses the same lookup and null-or-empty rule as the other helpers. Starting at row 16,
        /// each entry fills seven columns with entry and leaving year and month, level, school name
        /// and major.
        /// </summary>
        private void SetHistPendidikan_Global(Worksheet sh, long empId)
        {

            var selRes = from p in cvHistList
                         where p.emp_id == empId
                         select p;

            var pendList = selRes.ToList()[0].pendidikan;

            if (pendList == null) return;

            if (pendList.Count == 0) return;

            int rws = startRowPendidikan_Global;
            foreach (var x in pendList)
            {
                sh.Range["A" + rws.ToString()].Value = x.tahun_masuk;
                sh.Range["C" + rws.ToString()].Value = x.bulan_masuk;
                sh.Range["E" + rws.ToString()].Value = x.tahun_keluar;
                sh.Range["G" + rws.ToString()].Value = x.bulan_keluar;
                sh.Range["I" + rws.ToString()].Value = x.pddk_desc_japan;
                sh.Range["K" + rws.ToString()].Value = x.nama_sekolah;
                sh.Range["Q" + rws.ToString()].Value = x.jurusan_jpn;
                rws += 1;
            }
        }

        /// <summary>
        /// Work entries start at row 26 with entry and leaving year and month, company, position
        /// and, in column R, the salary value.
        /// </summary>
        private void SetHistPekerjaan_Global(Worksheet sh, long empId)
        {

            var selRes = from p in cvHistList
                         where p.emp_id == empId
                         select p;

            var pendList = selRes.ToList()[0].pekerjaan;

            if (pendList == null) return;

            if (pendList.Count == 0) return;

            int rws = startRowPekerjaan_Global;

            foreach (var x in pendList)
            {
                sh.Range["A"+rws.ToString()].Value = x.tahun_masuk;
                sh.Range["C"+rws.ToString()].Value = x.bulan_masuk;
                sh.Range["E"+rws.ToString()].Value = x.tahun_keluar;
                sh.Range["G"+rws.ToString()].Value = x.bulan_keluar;
                sh.Range["I"+rws.ToString()].Value = x.nama_perusahaan;
                sh.Range["O"+rws.ToString()].Value = x.posisi_pekerjaan_jpn;
                sh.Range["R"+rws.ToString()].Value = x.gaji_jpy;
                rws += 1;
            }
        }

        /// <summary>
        /// Family entries start at row 34 with name, relation, age with its counter suffix, job and
        /// job type, one row per entry.
        /// </summary>
        private void SetHistKeluarga_Global(Worksheet sh, long empId)
        {
            var selRes = from p in cvHistList
                         where p.emp_id == empId
                         select p;

            var keluargaList = selRes.ToList()[0].keluarga;

            if (keluargaList == null) return;

            if (keluargaList.Count == 0) return;

            int rws = startRowKeluarga_Global;

            foreach (var x in keluargaList)
            {
                sh.Range["A"+rws.ToString()].Value = x.nama;
                sh.Range["K"+rws.ToString()].Value = x.keluarga_desc_japan;
                sh.Range["M"+rws.ToString()].Value = x.usia.ToString() + " 才";
                sh.Range["O"+rws.ToString()].Value = x.pekerjaan_jpn;
                sh.Range["Q"+rws.ToString()].Value = x.jenis_kerja_jpn;
                rws += 1;
            }

            // Household size is the number of family entries plus one, e.g. three entries write "4
            // 人". The early returns leave this cell unwritten when the list is null or empty.
            sh.Range["O9"].Value = (keluargaList.Count() + 1).ToString() + " 人";
        }
    }
}
