/*
 * Loads and saves a student's base data, which is spread over emp_person, emp_address, emp_summary
 * and emp_fisik, all keyed by emp_id. It also covers pretest scores, order assignments and the LPK
 * list. GetEmployeeDataById reads the four tables as one joined row and maps it onto EmpPerson
 * with its Address, Summary and Fisik parts. EmployeeDataDasarSaveUpdate writes the same parts
 * back in one transaction. A new student gets its three side rows created together with
 * emp_person, because later saves only UPDATE them and the reads INNER JOIN them.
 */
using System;
using System.Data;
using ERPService.Entity;

namespace ERPService.Service
{
    /// <summary>
    /// Students: their data, deletion and assignment to company orders.
    /// </summary>
    public class EmpSetupDataService
    {
        public DataTable BiodataSiswaList()
        {
            // Takes the 200 highest emp_id values, newest first.
            return DbAccess.Query("SELECT * FROM v_siswa_list ORDER BY emp_id DESC LIMIT 200");
        }

        /// <summary>
        /// Cancels the student: the lists leave out a student with a cancel date.
        /// </summary>
        public string EmployeeDataDelete(long empId)
        {
            // Nothing is removed. Calling it again moves cancel_date to the current time.
            return new AccessService().ExecSqlUpdate("UPDATE emp_person SET cancel_date = now() WHERE emp_id = @1", empId);
        }

        public string OrderCompanyItemAdd(OrderCompanyItem item)
        {
            return DbAccess.InTransaction((conn, trx) =>
            {
                // The check runs in the same transaction as the insert. A repeated pair returns
                // this message instead of adding a second row.
                if (Convert.ToInt64(DbAccess.Scalar(conn, trx, "SELECT COUNT(*) FROM order_company_item WHERE order_id = @1 AND emp_id = @2", item.orderId, item.empId)) > 0)
                    return "sudah terdaftar pada order ini";
                DbAccess.Execute(conn, trx, "INSERT INTO order_company_item (order_id, emp_id, emp_status_code) VALUES (@1, @2, @3)", item.orderId, item.empId, item.empStatusCode);
                return string.Empty;
            });
        }

        public EmpPerson GetEmployeeDataById(long empId)
        {
            // Rows[0] throws IndexOutOfRangeException when no row comes back: an unknown id, or a
            // missing side row under the inner joins. dob_ts is the birth date in seconds since
            // the Unix epoch. The COALESCE columns give 0 or '' for missing lookups.
            DataRow r = DbAccess.Query(@"SELECT e.emp_id, e.emp_name, e.emp_name_jpn, e.sex, to_char(e.dob, 'YYYY-MM-DD') AS dob, extract(epoch FROM e.dob)::bigint AS dob_ts,
                e.birth_place, e.birth_place_jpn, COALESCE(e.status_nikah_id, 0) AS status_nikah_id, COALESCE(sn.status_desc_indo, '') AS status_desc_indo,
                COALESCE(e.agama_id, 0) AS agama_id, COALESCE(ag.agama_desc_indo, '') AS agama_desc_indo, e.hobi_jenis, e.hobi_kategori,
                a.address_line, a.city, a.no_hp, a.email,
                COALESCE(s.asal_lpk_id, 0) AS asal_lpk_id, COALESCE(l.nama_lpk, '') AS nama_lpk, COALESCE(s.last_pddk_id, 0) AS last_pddk_id,
                COALESCE(p.pddk_desc_indo, '') AS pddk_desc_indo, s.count_keluarga, s.count_luar_negeri, s.no_passport, s.skill, s.is_pengalaman_kerja,
                s.is_keluar_negeri, COALESCE(s.status_code, '') AS status_code, s.avg_pretest,
                f.berat_badan, f.tinggi_badan, f.uk_pgg, f.uk_sepatu, f.gol_darah, f.pernah_kriminal, f.kelemahan_warna, f.tangan_dominan_code, f.merokok_code, f.foto
                FROM emp_person e
                INNER JOIN emp_address a ON a.emp_id = e.emp_id
                INNER JOIN emp_summary s ON s.emp_id = e.emp_id
                INNER JOIN emp_fisik f ON f.emp_id = e.emp_id
                LEFT JOIN ms_status_nikah sn ON sn.status_id = e.status_nikah_id
                LEFT JOIN ms_agama ag ON ag.agama_id = e.agama_id
                LEFT JOIN ms_lpk l ON l.lpk_id = s.asal_lpk_id
                LEFT JOIN ms_pendidikan p ON p.pddk_id = s.last_pddk_id
                WHERE e.emp_id = @1", empId).Rows[0];
            // The direct casts need non-null values; only the COALESCE columns of the query are
            // sure to have one.
            EmpPerson emp = new EmpPerson
            {
                EmpId = (long)r["emp_id"], NamaLengkap = (string)r["emp_name"], NamaLengkapJPN = (string)r["emp_name_jpn"], Gender = (string)r["sex"],
                TglLahir = (string)r["dob"], TglLahirTs = (long)r["dob_ts"], BirthPlace = (string)r["birth_place"], BirthPlaceJPN = (string)r["birth_place_jpn"],
                StatusNikahId = (int)r["status_nikah_id"], StatusNikahDesc = (string)r["status_desc_indo"], AgamaId = (int)r["agama_id"],
                AgamaDesc = (string)r["agama_desc_indo"], HobiJenis = (string)r["hobi_jenis"], HobiKategori = (string)r["hobi_kategori"]
            };
            emp.Address = new EmpAddress { AddressLine = (string)r["address_line"], City = (string)r["city"], NoHp = (string)r["no_hp"], Email = (string)r["email"] };
            // MerokokCode of the summary is read from emp_fisik's merokok_code, the same value
            // Fisik gets.
            emp.Summary = new EmpSummary
            {
                AsalLpkId = (int)r["asal_lpk_id"], AsalLpkDesc = (string)r["nama_lpk"], LastPddkId = (int)r["last_pddk_id"], LastPddkDesc = (string)r["pddk_desc_indo"],
                CountKeluarga = (int)r["count_keluarga"], CountLuarNegeri = (int)r["count_luar_negeri"], NoPassport = (string)r["no_passport"], Skill = (string)r["skill"],
                IsPengalamanKerja = (string)r["is_pengalaman_kerja"], IsKeluarNegeri = (string)r["is_keluar_negeri"], StatusEmpCode = (string)r["status_code"],
                MerokokCode = (string)r["merokok_code"], AvgPretest = (decimal)r["avg_pretest"]
            };
            // Foto uses an as cast, so a missing photo gives null instead of throwing.
            emp.Fisik = new EmpFisik
            {
                BeratBadan = (decimal)r["berat_badan"], TinggiBadan = (decimal)r["tinggi_badan"], UkPgg = (decimal)r["uk_pgg"], UkSepatu = (decimal)r["uk_sepatu"],
                GolDarah = (string)r["gol_darah"], PernahKriminal = (string)r["pernah_kriminal"], KelemahanWarna = (string)r["kelemahan_warna"],
                TanganDominanCode = (string)r["tangan_dominan_code"], MerokokCode = (string)r["merokok_code"], Foto = r["foto"] as byte[]
            };
            return emp;
        }

        /// <summary>
        /// Saves the person, address, summary and physical data (the photo apart); a new student
        /// gets its id written back into emp.
        /// </summary>
        public string EmployeeDataDasarSaveUpdate(EmpPerson emp)
        {
            // A local copy lets the lambda set the new id; emp.EmpId changes only after the
            // transaction returns "".
            long id = emp.EmpId;
            string msg = DbAccess.InTransaction((conn, trx) =>
            {
                // One array serves both statements. The insert uses @1..@10 and leaves the
                // eleventh value unused; the update uses it in WHERE emp_id = @11. NullIfZero
                // stores NULL for an unchosen marital status or religion, and ?? "" keeps optional
                // text from being null.
                object[] person = { emp.NamaLengkap, emp.NamaLengkapJPN ?? "", emp.Gender, emp.TglLahir, emp.BirthPlace ?? "", emp.BirthPlaceJPN ?? "",
                    NullIfZero(emp.StatusNikahId), NullIfZero(emp.AgamaId), emp.HobiJenis ?? "", emp.HobiKategori ?? "", id };
                if (id == 0)
                {
                    // RETURNING gives the new emp_id, which is cast to long. The three side rows
                    // get only emp_id, so the updates below have a row to fill.
                    id = (long)DbAccess.Scalar(conn, trx, @"INSERT INTO emp_person (emp_name, emp_name_jpn, sex, dob, birth_place, birth_place_jpn, status_nikah_id,
                        agama_id, hobi_jenis, hobi_kategori) VALUES (@1, @2, @3, @4, @5, @6, @7, @8, @9, @10) RETURNING emp_id", person);
                    foreach (string t in new[] { "emp_address", "emp_summary", "emp_fisik" })
                        DbAccess.Execute(conn, trx, "INSERT INTO " + t + " (emp_id) VALUES (@1)", id);
                }
                else
                {
                    DbAccess.Execute(conn, trx, @"UPDATE emp_person SET emp_name = @1, emp_name_jpn = @2, sex = @3, dob = @4, birth_place = @5, birth_place_jpn = @6,
                        status_nikah_id = @7, agama_id = @8, hobi_jenis = @9, hobi_kategori = @10 WHERE emp_id = @11", person);
                }
                // Runs for new and existing students alike, now that id points at a row.
                DbAccess.Execute(conn, trx, "UPDATE emp_address SET address_line = @1, city = @2, no_hp = @3, email = @4 WHERE emp_id = @5",
                    emp.Address.AddressLine, emp.Address.City, emp.Address.NoHp, emp.Address.Email ?? "", id);
                EmpSummary s = emp.Summary;
                // NullIfZero stores NULL for an unchosen LPK or education. A null MerokokCode is
                // saved as "N".
                DbAccess.Execute(conn, trx, @"UPDATE emp_summary SET asal_lpk_id = @1, last_pddk_id = @2, count_keluarga = @3, count_luar_negeri = @4,
                    no_passport = @5, skill = @6, is_pengalaman_kerja = @7, is_keluar_negeri = @8, status_code = @9, merokok_code = @10 WHERE emp_id = @11",
                    NullIfZero(s.AsalLpkId), NullIfZero(s.LastPddkId), s.CountKeluarga, s.CountLuarNegeri, s.NoPassport ?? "", s.Skill ?? "",
                    s.IsPengalamanKerja, s.IsKeluarNegeri, s.StatusEmpCode, s.MerokokCode ?? "N", id);
                EmpFisik f = emp.Fisik;
                DbAccess.Execute(conn, trx, @"UPDATE emp_fisik SET berat_badan = @1, tinggi_badan = @2, uk_pgg = @3, uk_sepatu = @4, gol_darah = @5,
                    pernah_kriminal = @6, kelemahan_warna = @7, tangan_dominan_code = @8, merokok_code = @9 WHERE emp_id = @10",
                    f.BeratBadan, f.TinggiBadan, f.UkPgg, f.UkSepatu, f.GolDarah, f.PernahKriminal, f.KelemahanWarna, f.TanganDominanCode, f.MerokokCode ?? "N", id);
                return string.Empty;
            });
            // On any message the transaction's result is returned and emp.EmpId stays as it was, 0
            // for a new student.
            if (msg == string.Empty) emp.EmpId = id;
            return msg;
        }

        /// <summary>
        /// Stores the student's five scores, one row per test, replacing those stored before.
        /// </summary>
        public string PretestNilaiSaveUpdate(NilaiSiswa n)
        {
            // One upsert per score keyed on (emp_id, pretest_type_code), so saving a test type
            // again overwrites its row. All rows get n.testDate. Types absent from n.nilai keep
            // their stored rows.
            return DbAccess.InTransaction((conn, trx) =>
            {
                foreach (PretestNilai p in n.nilai)
                    DbAccess.Execute(conn, trx, @"INSERT INTO pretest_nilai (emp_id, pretest_type_code, test_date, jml_soal, jml_benar, jml_salah, nilai_presentase)
                        VALUES (@1, @2, @3, @4, @5, @6, @7) ON CONFLICT (emp_id, pretest_type_code) DO UPDATE SET test_date = @3, jml_soal = @4,
                        jml_benar = @5, jml_salah = @6, nilai_presentase = @7", n.empId, p.testTypeCode, n.testDate, p.jmlSoal, p.benar, p.salah, p.presentase);
                return string.Empty;
            });
        }

        public DataTable LKPDataList()
        {
            return DbAccess.Query("SELECT lpk_id, nama_lpk FROM ms_lpk ORDER BY nama_lpk");
        }

        /// <summary>
        /// 0 means "nothing chosen" and is stored as NULL. GetEmployeeDataById turns NULL back into
        /// 0 with COALESCE, so the value survives a save and reload.
        /// </summary>
        private static object NullIfZero(int id)
        {
            return id == 0 ? null : (object)id;
        }
    }
}
