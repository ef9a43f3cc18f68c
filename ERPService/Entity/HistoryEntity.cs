/*
 * Plain data classes for test scores and history rows; each history row carries its own Id and the
 * EmpId of its owner, and none of them holds logic.
 */
using System.Collections.Generic;

namespace ERPService.Entity
{
    public class NilaiSiswa
    {
        public long empId { get; set; }
        /// <summary>yyyy-MM-dd.</summary>
        public string testDate { get; set; }
        /// <summary>
        /// Not created by the class, so it is null until assigned.
        /// </summary>
        public List<PretestNilai> nilai { get; set; }
    }

    public class PretestNilai
    {
        public string testTypeCode { get; set; }
        public int jmlSoal { get; set; }
        public int benar { get; set; }
        public int salah { get; set; }
        /// <summary>
        /// An int, so any fraction of a computed percentage is dropped before it lands here.
        /// </summary>
        public int presentase { get; set; }
    }

    /// <summary>
    /// Japanese study of a student; Id 0 is a new row. Months and years are numbers as text.
    /// </summary>
    public class HstBelajarJepang
    {
        public long Id { get; set; }
        public long EmpId { get; set; }
        public string BlnMasuk { get; set; }
        public string ThnMasuk { get; set; }
        public string BlnKeluar { get; set; }
        public string ThnKeluar { get; set; }
        /// <summary>
        /// Text like the month and year fields, and not computed from them here.
        /// </summary>
        public string LamaBelajar { get; set; }
    }

    public class HstKeluarga
    {
        public long Id { get; set; }
        public long EmpId { get; set; }
        public string Nama { get; set; }
        public string KeluargaCode { get; set; }
        /// <summary>"indo - japan".</summary>
        public string KeluargaDesc { get; set; }
        /// <summary>
        /// Age is an int, while the study and work rows keep their periods as text.
        /// </summary>
        public int Usia { get; set; }
        public string Pekerjaan { get; set; }
        public string JenisKerja { get; set; }
    }

    public class HstPekerjaan
    {
        public long Id { get; set; }
        public long EmpId { get; set; }
        public string BlnMasuk { get; set; }
        public string ThnMasuk { get; set; }
        public string BlnKeluar { get; set; }
        public string ThnKeluar { get; set; }
        /// <summary>
        /// Stored as an int, unlike the decimal money of the trade classes.
        /// </summary>
        public int GajiJPY { get; set; }
        public string NamaPerusahaan { get; set; }
        public string PosisiKerjaJPN { get; set; }
    }
}
