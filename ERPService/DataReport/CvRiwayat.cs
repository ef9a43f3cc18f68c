/*
 * Data holders for a CV's history sections: CvRiwayat groups the education, work and family lists
 * under emp_id. Each item class carries one entry, with its start and end as separate year and
 * month numbers.
 */
using System.Collections.Generic;

namespace ERPService.DataReport
{
    /// <summary>
    /// A student's histories as the CVs show them (names as the columns of the history tables).
    /// </summary>
    public class CvRiwayat
    {
        public long emp_id { get; set; }
        /// <summary>
        /// No constructor creates the three lists, so each stays null until assigned.
        /// </summary>
        public List<CvPendidikan> pendidikan { get; set; }
        public List<CvPekerjaan> pekerjaan { get; set; }
        public List<CvKeluarga> keluarga { get; set; }
    }

    public class CvPendidikan
    {
        public string periode_jpn { get; set; }
        public string nama_sekolah { get; set; }
        public string jurusan_jpn { get; set; }
        public string pddk_desc_japan { get; set; }
        /// <summary>
        /// Year and month are separate ints, so an unset value reads 0; periode_jpn is its own text
        /// and is not derived from them here.
        /// </summary>
        public int tahun_masuk { get; set; }
        public int bulan_masuk { get; set; }
        public int tahun_keluar { get; set; }
        public int bulan_keluar { get; set; }
    }

    public class CvPekerjaan
    {
        public string periode_jpn { get; set; }
        public string nama_perusahaan { get; set; }
        public string posisi_pekerjaan_jpn { get; set; }
        /// <summary>
        /// A whole number, stored as given with no conversion here.
        /// </summary>
        public int gaji_jpy { get; set; }
        public int tahun_masuk { get; set; }
        public int bulan_masuk { get; set; }
        public int tahun_keluar { get; set; }
        public int bulan_keluar { get; set; }
    }

    public class CvKeluarga
    {
        public string keluarga_desc_japan { get; set; }
        public string nama { get; set; }
        public int usia { get; set; }
        public string pekerjaan_jpn { get; set; }
        public string jenis_kerja_jpn { get; set; }
    }
}
