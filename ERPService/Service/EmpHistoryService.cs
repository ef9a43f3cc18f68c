/*
 * List, save and delete for a student's Japanese study, family and work histories. The lists order
 * by start year and month, or by id for family, and reuse PERIODE_JPN for the Japanese period
 * text. Saves go through Save, which picks the INSERT or UPDATE text and appends the key as the
 * last parameter. Deletes remove one row by its own id. Every write runs in its own transaction
 * through AccessService.ExecSqlUpdate.
 */
using System.Data;
using ERPService.Entity;

namespace ERPService.Service
{
    /// <summary>
    /// The histories of a student: Japanese study, family and work. A save adds the row when
    /// its Id is 0, else updates it.
    /// </summary>
    public class EmpHistoryService
    {
        public DataTable HstBahasaJepangList(long empId)
        {
            return DbAccess.Query("SELECT h.id, h.bulan_masuk, h.tahun_masuk, h.bulan_keluar, h.tahun_keluar, h.lama_belajar, " + EmpCreateCvService.PERIODE_JPN +
                " FROM hst_belajar_jepang h WHERE h.emp_id = @1 ORDER BY h.tahun_masuk, h.bulan_masuk", empId);
        }

        public string HstBahasaJepangSave(HstBelajarJepang h)
        {
            // Month and year arrive as strings. int.Parse throws FormatException on an empty or
            // non-numeric one before anything is written.
            return Save(h.Id, h.EmpId, "INSERT INTO hst_belajar_jepang (bulan_masuk, tahun_masuk, bulan_keluar, tahun_keluar, lama_belajar, emp_id) VALUES (@1, @2, @3, @4, @5, @6)",
                "UPDATE hst_belajar_jepang SET bulan_masuk = @1, tahun_masuk = @2, bulan_keluar = @3, tahun_keluar = @4, lama_belajar = @5 WHERE id = @6",
                int.Parse(h.BlnMasuk), int.Parse(h.ThnMasuk), int.Parse(h.BlnKeluar), int.Parse(h.ThnKeluar), h.LamaBelajar);
        }

        public string HstBahasaJepangDelete(long id)
        {
            return new AccessService().ExecSqlUpdate("DELETE FROM hst_belajar_jepang WHERE id = @1", id);
        }

        public DataTable HstKeluargaList(long empId)
        {
            return DbAccess.Query(@"SELECT h.id, h.emp_id, h.nama, h.keluarga_code, k.keluarga_desc_indo, k.keluarga_desc_japan, h.usia, h.pekerjaan_jpn, h.jenis_kerja_jpn
                FROM hst_keluarga h INNER JOIN ms_keluarga k ON k.keluarga_code = h.keluarga_code WHERE h.emp_id = @1 ORDER BY h.id", empId);
        }

        public string HstKeluargaSave(HstKeluarga h)
        {
            // The family values go through as given, with no parsing.
            return Save(h.Id, h.EmpId, "INSERT INTO hst_keluarga (nama, keluarga_code, usia, pekerjaan_jpn, jenis_kerja_jpn, emp_id) VALUES (@1, @2, @3, @4, @5, @6)",
                "UPDATE hst_keluarga SET nama = @1, keluarga_code = @2, usia = @3, pekerjaan_jpn = @4, jenis_kerja_jpn = @5 WHERE id = @6",
                h.Nama, h.KeluargaCode, h.Usia, h.Pekerjaan, h.JenisKerja);
        }

        public string HstKeluargaDelete(long id)
        {
            return new AccessService().ExecSqlUpdate("DELETE FROM hst_keluarga WHERE id = @1", id);
        }

        public DataTable HstPekerjaanList(long empId)
        {
            return DbAccess.Query("SELECT h.id, h.emp_id, h.gaji_jpy, h.bulan_masuk, h.tahun_masuk, h.bulan_keluar, h.tahun_keluar, h.nama_perusahaan, h.posisi_pekerjaan_jpn, " +
                EmpCreateCvService.PERIODE_JPN + " FROM hst_pekerjaan h WHERE h.emp_id = @1 ORDER BY h.tahun_masuk, h.bulan_masuk", empId);
        }

        public string HstPekerjaanSave(HstPekerjaan h)
        {
            // Seven values plus the key fill @1..@8, with emp_id last in the insert and id last in
            // the update.
            return Save(h.Id, h.EmpId, @"INSERT INTO hst_pekerjaan (bulan_masuk, tahun_masuk, bulan_keluar, tahun_keluar, gaji_jpy, nama_perusahaan, posisi_pekerjaan_jpn, emp_id)
                VALUES (@1, @2, @3, @4, @5, @6, @7, @8)",
                @"UPDATE hst_pekerjaan SET bulan_masuk = @1, tahun_masuk = @2, bulan_keluar = @3, tahun_keluar = @4, gaji_jpy = @5, nama_perusahaan = @6,
                posisi_pekerjaan_jpn = @7 WHERE id = @8",
                int.Parse(h.BlnMasuk), int.Parse(h.ThnMasuk), int.Parse(h.BlnKeluar), int.Parse(h.ThnKeluar), h.GajiJPY, h.NamaPerusahaan, h.PosisiKerjaJPN);
        }

        public string HstPekerjaanDelete(long id)
        {
            return new AccessService().ExecSqlUpdate("DELETE FROM hst_pekerjaan WHERE id = @1", id);
        }

        /// <summary>
        /// The insert takes the values and then the student's id; the update the values and then
        /// the row's id.
        /// </summary>
        private static string Save(long id, long empId, string insert, string update, params object[] values)
        {
            // Example: five values for a Japanese study row make args six long. args[5] holds
            // EmpId when Id is 0, filling emp_id in the insert, or else Id, filling WHERE id in
            // the update. This is why each insert lists emp_id last and each update ends with
            // WHERE id = the last parameter.
            object[] args = new object[values.Length + 1];
            values.CopyTo(args, 0);
            args[values.Length] = id == 0 ? empId : id;
            return new AccessService().ExecSqlUpdate(id == 0 ? insert : update, args);
        }
    }
}
