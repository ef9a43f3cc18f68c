/*
 * Serves the trainee monitor, the student database list and the CV print. DaftarTraineeFilter and
 * DatabaseSiswaList append a caller-supplied clause after the fixed cancel_date IS NULL filter.
 * The trainee writes update trainee or emp_summary by id, mostly through
 * AccessService.ExecSqlUpdate. For the CV, CvPersonList and CvRiwayatList fetch every requested
 * student at once with = ANY over an id array. They then turn the DataTables into typed objects by
 * serializing to JSON and back, so column aliases must match the property names of the CV types.
 * Both return one entry per id, in the order of empIds.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ERPService.DataReport;
using ERPService.Entity;
using Newtonsoft.Json;

namespace ERPService.Service
{
    /// <summary>
    /// Trainees, the data of their CVs and the student database list.
    /// </summary>
    public class EmpCreateCvService
    {
        /// <summary>"YYYY年MM月～YYYY年MM月" of a history row (alias h).</summary>
        internal const string PERIODE_JPN = @"h.tahun_masuk || '年' || lpad(h.bulan_masuk::text, 2, '0') || '月～' || h.tahun_keluar || '年'
            || lpad(h.bulan_keluar::text, 2, '0') || '月' AS periode_jpn";

        /// <summary>
        /// The trainees, filtered by the clause (alias trn), in the column order of the monitor.
        /// </summary>
        public DataTable DaftarTraineeFilter(string andClause)
        {
            // Each date comes twice: _value as YYYY-MM-DD for editing and _label as MM/YYYY for
            // display, with '' for null. The inner joins show a trainee only when the student has
            // address and summary rows. andClause follows "IS NULL " directly, so it must be empty
            // or begin with AND, e.g. " AND trn.tahun = 2025".
            return DbAccess.Query(@"SELECT trn.id, trn.emp_id, emp.emp_name,
                COALESCE(to_char(trn.tgl_seleksi, 'YYYY-MM-DD'), '') AS tgl_seleksi_value, COALESCE(to_char(trn.tgl_seleksi, 'MM/YYYY'), '') AS tgl_seleksi_label,
                trn.nama_kumiai, COALESCE(smr.asal_lpk_id, 0) AS lpk_id, COALESCE(lpk.nama_lpk, '') AS nama_lpk,
                emp.birth_place || ', ' || to_char(emp.dob, 'DD-MM-YYYY') AS ttl, adr.address_line AS alamat,
                trn.perusahaan_penerima, trn.jenis_pekerjaan, trn.lama_kontrak_kerja,
                COALESCE(to_char(trn.tgl_berangkat_plan, 'YYYY-MM-DD'), '') AS rencana_berangkat_value, COALESCE(to_char(trn.tgl_berangkat_plan, 'MM/YYYY'), '') AS rencana_berangkat_label,
                COALESCE(to_char(trn.tgl_pddk_plan, 'YYYY-MM-DD'), '') AS tgl_pddk_value, COALESCE(to_char(trn.tgl_pddk_plan, 'MM/YYYY'), '') AS tgl_pddk_label,
                COALESCE(to_char(trn.tgl_pulang, 'YYYY-MM-DD'), '') AS tgl_pulang_value, COALESCE(to_char(trn.tgl_pulang, 'MM/YYYY'), '') AS tgl_pulang_label,
                trn.keterangan, 'N'::text AS is_edit
                FROM trainee trn
                INNER JOIN emp_person emp ON emp.emp_id = trn.emp_id
                INNER JOIN emp_address adr ON adr.emp_id = emp.emp_id
                INNER JOIN emp_summary smr ON smr.emp_id = emp.emp_id
                LEFT JOIN ms_lpk lpk ON lpk.lpk_id = smr.asal_lpk_id
                WHERE emp.cancel_date IS NULL " + andClause + " ORDER BY emp.emp_name");
        }

        /// <summary>
        /// Registers the students as trainees of the year (once per year) with status TRAINEE.
        /// </summary>
        public string TraineeAdd(List<long> empIds, int tahun)
        {
            // For each id, the insert is skipped on an existing (emp_id, tahun), so adding a
            // student twice in one year keeps one trainee row. status_code is still set to 'TRN'
            // each time. All statements share one transaction.
            return DbAccess.InTransaction((conn, trx) =>
            {
                foreach (long id in empIds)
                {
                    DbAccess.Execute(conn, trx, "INSERT INTO trainee (emp_id, tahun) VALUES (@1, @2) ON CONFLICT (emp_id, tahun) DO NOTHING", id, tahun);
                    DbAccess.Execute(conn, trx, "UPDATE emp_summary SET status_code = 'TRN' WHERE emp_id = @1", id);
                }
                return string.Empty;
            });
        }

        /// <summary>
        /// Writes the LPK to the student's emp_summary, not to trainee, so every trainee row and
        /// the database list of that student show the change.
        /// </summary>
        public string TraineeUpdateAsalLPK(TraineeMonitor t)
        {
            return new AccessService().ExecSqlUpdate("UPDATE emp_summary SET asal_lpk_id = @1 WHERE emp_id = @2", t.AsalLPK, t.EmpId);
        }

        public string TraineeUpdateTglBerangkat(TraineeMonitor t)
        {
            // Changes only these four columns. TraineeBulkUpdate also writes lama_kontrak_kerja,
            // so whichever save runs last wins.
            return new AccessService().ExecSqlUpdate("UPDATE trainee SET lama_kontrak_kerja = @1, tgl_berangkat_plan = @2, tgl_pddk_plan = @3, tgl_pulang = @4 WHERE id = @5",
                t.LamaKontrak, t.TglBerangkatPlan, t.TglPddkPlan, t.TglPulang, t.TraineeId);
        }

        public string TraineeTglSeleksi_Update(long traineeId, string tglSeleksi)
        {
            // tglSeleksi is passed as a string for the single tgl_seleksi column.
            return new AccessService().ExecSqlUpdate("UPDATE trainee SET tgl_seleksi = @1 WHERE id = @2", tglSeleksi, traineeId);
        }

        public string TraineeBulkUpdate(List<TraineeMonitor> list)
        {
            // One UPDATE per row in a single transaction. A TraineeId that matches no row changes
            // nothing and raises no error.
            return DbAccess.InTransaction((conn, trx) =>
            {
                foreach (TraineeMonitor t in list)
                    DbAccess.Execute(conn, trx, @"UPDATE trainee SET jenis_pekerjaan = @1, nama_kumiai = @2, perusahaan_penerima = @3, lama_kontrak_kerja = @4,
                        keterangan = @5 WHERE id = @6", t.JenisPekerjaan, t.NamaKumiai, t.NamaPerusahaan, t.LamaKontrak, t.Keterangan, t.TraineeId);
                return string.Empty;
            });
        }

        public string TraineeMonitorDelete(TraineeMonitor t)
        {
            // Removes only the trainee row; the 'TRN' status that TraineeAdd set in emp_summary
            // stays.
            return new AccessService().ExecSqlUpdate("DELETE FROM trainee WHERE id = @1", t.TraineeId);
        }

        /// <summary>
        /// The students for the database list, filtered by the clause (aliases emp, smr, lpk);
        /// a chosen input year comes in the clause as well as in dateFrom..dateTo.
        /// </summary>
        public DataTable DatabaseSiswaList(string dateFrom, string dateTo, string whereAndClause)
        {
            // row_number is computed after the WHERE, so seq_no counts the filtered rows in name
            // order. keterangan comes from the student's trainee row with the highest tahun, or ''
            // when there is none. umur is whole years from age(dob). trim_scale drops trailing
            // decimal zeros of the measures. pengalaman_kerja is 'YA' only for 'Y' and 'TIDAK'
            // otherwise, null included. The clause is appended the same way as in
            // DaftarTraineeFilter.
            return DbAccess.Query(@"SELECT row_number() OVER (ORDER BY emp.emp_name) AS seq_no, emp.emp_id, emp.emp_name, adr.address_line AS alamat,
                emp.create_date AS tgl_input, adr.no_hp AS no_telp, COALESCE(smr.status_code, '') AS status_code, COALESCE(st.status_desc, '') AS status_desc,
                COALESCE(lpk.nama_lpk, '') AS nama_lpk, emp.birth_place, emp.dob, date_part('year', age(emp.dob)) AS umur, emp.sex,
                f.gol_darah AS gd, trim_scale(f.tinggi_badan) AS tb, trim_scale(f.berat_badan) AS bb, trim_scale(f.uk_pgg) AS uc, trim_scale(f.uk_sepatu) AS us,
                COALESCE(ag.agama_desc_indo, '') AS agama_desc_indo, smr.count_keluarga AS jml_keluarga, COALESCE(p.pddk_desc_indo, '') AS pddk_terakhir,
                CASE smr.is_pengalaman_kerja WHEN 'Y' THEN 'YA' ELSE 'TIDAK' END AS pengalaman_kerja, smr.skill,
                COALESCE((SELECT t.keterangan FROM trainee t WHERE t.emp_id = emp.emp_id ORDER BY t.tahun DESC LIMIT 1), '') AS keterangan
                FROM emp_person emp
                INNER JOIN emp_address adr ON adr.emp_id = emp.emp_id
                INNER JOIN emp_summary smr ON smr.emp_id = emp.emp_id
                INNER JOIN emp_fisik f ON f.emp_id = emp.emp_id
                LEFT JOIN ms_lpk lpk ON lpk.lpk_id = smr.asal_lpk_id
                LEFT JOIN ms_status_siswa st ON st.status_code = smr.status_code
                LEFT JOIN ms_agama ag ON ag.agama_id = emp.agama_id
                LEFT JOIN ms_pendidikan p ON p.pddk_id = smr.last_pddk_id
                WHERE emp.cancel_date IS NULL " + whereAndClause + " ORDER BY emp.emp_name");
        }

        /// <summary>
        /// The CV data of the students, in the order of empIds.
        /// </summary>
        public List<CvPerson> CvPersonList(List<long> empIds)
        {
            // Aliases are double-quoted to keep their camelCase, since PostgreSQL folds unquoted
            // names to lower case and the JSON round trip matches them by name. The lateral
            // subquery takes each student's latest Japanese study by tahun_keluar then
            // bulan_keluar, with '' when there is none. The id list goes in as a long[] for ANY.
            DataTable dt = DbAccess.Query(@"SELECT emp.emp_id AS ""empId"", emp.emp_name AS ""namaSiswaIndo"", emp.emp_name_jpn AS ""namaSiswaJPN"",
                adr.address_line AS ""addressLine"", date_part('year', age(emp.dob))::text AS usia,
                date_part('year', age(emp.dob)) || ' Thn ' || date_part('month', age(emp.dob)) || ' Bln' AS ""usiaStr"",
                to_char(emp.dob, 'YYYY""年""MM""月""DD""日""') AS ""tglLahirJPN"", emp.birth_place_jpn AS ""birthPlaceJPN"", g.gender_desc_japan AS ""sexJPN"",
                trim_scale(f.tinggi_badan)::text AS ""tinggiBadan"", trim_scale(f.berat_badan)::text AS ""beratBadan"", '' AS ""mataKanan"", '' AS ""mataKiri"",
                f.gol_darah AS ""golDarah"", COALESCE(sn.status_desc_japan, '') AS ""statusNikahJPN"", COALESCE(p.pddk_desc_japan, '') AS ""pddkAkhirJPN"",
                CASE f.kelemahan_warna WHEN 'Y' THEN 'あり' ELSE 'なし' END AS is_lemah_warna, COALESCE(td.tangan_desc_japan, '') AS tangan_dominan_jpn,
                emp.hobi_jenis AS ""hobiJPN"", emp.hobi_kategori AS ""olahragaJPN"", COALESCE(ag.agama_desc_japan, '') AS agama_desc_japan,
                CASE f.merokok_code WHEN 'Y' THEN '吸う' ELSE '吸わない' END AS merokok_jpn,
                COALESCE(bj.lama_belajar, '') AS ""lamaBelajarJapan"", COALESCE(bj.periode_jpn, '') AS ""periodeBelajarJapan"", adr.no_hp AS ""noHP"",
                CASE smr.is_keluar_negeri WHEN 'Y' THEN '有' ELSE '無' END AS ""isPernahKeLuarNegeri"", smr.no_passport AS ""noPassport"",
                trim_scale(f.uk_pgg)::text AS uk_pgg, trim_scale(f.uk_sepatu)::text AS uk_sepatu, CASE f.pernah_kriminal WHEN 'Y' THEN 'あり' ELSE 'なし' END AS is_kriminal
                FROM emp_person emp
                INNER JOIN emp_address adr ON adr.emp_id = emp.emp_id
                INNER JOIN emp_summary smr ON smr.emp_id = emp.emp_id
                INNER JOIN emp_fisik f ON f.emp_id = emp.emp_id
                INNER JOIN ms_gender g ON g.gender_code = emp.sex
                LEFT JOIN ms_status_nikah sn ON sn.status_id = emp.status_nikah_id
                LEFT JOIN ms_agama ag ON ag.agama_id = emp.agama_id
                LEFT JOIN ms_pendidikan p ON p.pddk_id = smr.last_pddk_id
                LEFT JOIN ms_tangan_dominan td ON td.tangan_code = f.tangan_dominan_code
                LEFT JOIN LATERAL (SELECT h.lama_belajar, " + PERIODE_JPN + @" FROM hst_belajar_jepang h WHERE h.emp_id = emp.emp_id
                    ORDER BY h.tahun_keluar DESC, h.bulan_keluar DESC LIMIT 1) bj ON true
                WHERE emp.emp_id = ANY(@1)", empIds.ToArray());
            // Newtonsoft writes a DataTable as a JSON array of row objects keyed by column name,
            // which then deserializes into CvPerson.
            List<CvPerson> list = JsonConvert.DeserializeObject<List<CvPerson>>(JsonConvert.SerializeObject(dt));
            // Reorders to empIds. First throws InvalidOperationException for an id with no row: an
            // unknown id, or a student missing an address, summary, physical or matching gender
            // row because of the inner joins. A repeated id gives a repeated entry.
            return empIds.Select(id => list.First(p => p.empId == id)).ToList();
        }

        /// <summary>
        /// The education, work and family histories of the students.
        /// </summary>
        public List<CvRiwayat> CvRiwayatList(List<long> empIds)
        {
            // All three histories are fetched for every id in one query each; Rows then splits
            // them per student.
            long[] ids = empIds.ToArray();
            // Sorted by entry year and month, and Rows keeps that order, so each student's schools
            // come out chronologically.
            DataTable pddk = DbAccess.Query(@"SELECT h.emp_id, " + PERIODE_JPN + @", h.nama_sekolah, h.jurusan_jpn, COALESCE(p.pddk_desc_japan, '') AS pddk_desc_japan,
                h.tahun_masuk, h.bulan_masuk, h.tahun_keluar, h.bulan_keluar FROM hst_pendidikan h LEFT JOIN ms_pendidikan p ON p.pddk_id = h.pddk_id
                WHERE h.emp_id = ANY(@1) ORDER BY h.tahun_masuk, h.bulan_masuk", ids);
            DataTable kerja = DbAccess.Query(@"SELECT h.emp_id, " + PERIODE_JPN + @", h.nama_perusahaan, h.posisi_pekerjaan_jpn, h.gaji_jpy,
                h.tahun_masuk, h.bulan_masuk, h.tahun_keluar, h.bulan_keluar FROM hst_pekerjaan h WHERE h.emp_id = ANY(@1) ORDER BY h.tahun_masuk, h.bulan_masuk", ids);
            // Family rows keep their id order. The inner join leaves out rows whose keluarga_code
            // has no ms_keluarga entry.
            DataTable klg = DbAccess.Query(@"SELECT h.emp_id, k.keluarga_desc_japan, h.nama, h.usia, h.pekerjaan_jpn, h.jenis_kerja_jpn
                FROM hst_keluarga h INNER JOIN ms_keluarga k ON k.keluarga_code = h.keluarga_code WHERE h.emp_id = ANY(@1) ORDER BY h.id", ids);
            // One CvRiwayat per id in empIds order. A student without rows in a table gets an
            // empty list for it.
            return empIds.Select(id => new CvRiwayat
            {
                emp_id = id,
                pendidikan = Rows<CvPendidikan>(pddk, id),
                pekerjaan = Rows<CvPekerjaan>(kerja, id),
                keluarga = Rows<CvKeluarga>(klg, id)
            }).ToList();
        }

        /// <summary>
        /// Clone copies the columns without the rows. Select with e.g. "emp_id = 57" picks that
        /// student's rows in dt's order. ImportRow copies them into the clone, which the JSON round
        /// trip then turns into T objects.
        /// </summary>
        private static List<T> Rows<T>(DataTable dt, long empId)
        {
            DataTable rows = dt.Clone();
            foreach (DataRow r in dt.Select("emp_id = " + empId)) rows.ImportRow(r);
            return JsonConvert.DeserializeObject<List<T>>(JsonConvert.SerializeObject(rows));
        }

        public byte[] FotoByEmpId(long empId)
        {
            // The as cast gives null when the value is not a byte array, such as a row without a
            // photo.
            return DbAccess.Scalar("SELECT foto FROM emp_fisik WHERE emp_id = @1", empId) as byte[];
        }
    }
}
