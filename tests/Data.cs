/*
 * Creates test rows in the database, some by direct SQL and others through the services the
 * modules use. Each method returns the new key (or the saved sale) so a test can link rows: for
 * example, a product id and a customer id feed Sale. Codes that must not repeat come from Unique.
 * Service results go through Assert, which fails the test on any non-empty message.
 */
using System;
using ERPService;
using ERPService.Entity;
using ERPService.Model;

namespace Tests
{
    /// <summary>
    /// Rows that the tests put in the database, for the modules to work on.
    /// </summary>
    public static class Data
    {
        static int seq;

        public static string Unique(string prefix)
        {
            // The time down to milliseconds plus a counter keeps two calls in the same millisecond
            // apart: "SKU" at 14:30:05.123 with seq 7 gives "SKU1430051237".
            return prefix + DateTime.Now.ToString("HHmmssfff") + (++seq);
        }

        public static int Product(string name, decimal price = 0)
        {
            // Product type 'BRG' and uom 1 are fixed, and the price defaults to 0.
            return Convert.ToInt32(DbAccess.Scalar("INSERT INTO ms_product (product_sku, product_name, product_type_code, uom_id, price) VALUES (@1, @2, 'BRG', 1, @3) RETURNING product_id",
                Unique("SKU"), name, price));
        }

        public static int Customer(string name)
        {
            return Convert.ToInt32(DbAccess.Scalar("INSERT INTO ms_customer (customer_code, customer_name, address) VALUES (@1, @2, 'JL. MERAK 1') RETURNING customer_id", Unique("C"), name));
        }

        public static int Salesman(string name)
        {
            return Convert.ToInt32(DbAccess.Scalar("INSERT INTO ms_salesman (salesman_code, salesman_name) VALUES (@1, @2) RETURNING salesman_id", Unique("S"), name));
        }

        /// <summary>
        /// A sale saved through the service; returns it with its ids and number.
        /// </summary>
        public static SaleMaster Sale(int customer, int salesman, params (int product, int qty, decimal price)[] lines)
        {
            // A 30-day term dated today, created by user 1. The sale is returned after SaleAdd,
            // which the tests read SaleCode and InvoiceId from.
            var s = new SaleMaster { CustomerId = customer, SalesmanId = salesman, SaleDate = DateTime.Today.ToString("yyyy-MM-dd"), DueDays = 30, CreateBy = 1,
                ItemList = new System.Collections.Generic.List<SaleItem>() };
            foreach (var l in lines) s.ItemList.Add(new SaleItem { ProductId = l.product, Qty = l.qty, UnitPrice = l.price });
            var r = new ERPService.Service.SaleService().SaleAdd(s);
            Assert(r.RetMsg);
            return s;
        }

        public static int Supplier(string name)
        {
            return Convert.ToInt32(DbAccess.Scalar("INSERT INTO ms_supplier (supplier_name) VALUES (@1) RETURNING supplier_id", name));
        }

        /// <summary>
        /// Posts a movement through the stock ledger and dates it at (yyyy-MM-dd HH:mm).
        /// </summary>
        public static void Move(int productId, string type, string io, int qty, decimal cost, long refId, string at)
        {
            // Posting and re-dating share one transaction, so the movement is never left with its
            // own timestamp.
            Assert(DbAccess.InTransaction((conn, trx) =>
            {
                StockLedger.Post(conn, trx, new TransMutasi { GudangCode = "GST", IOFlag = io, TransTypeCode = type, ProductId = productId, Qty = qty, UnitCost = cost, RefTransId = refId }, 1);
                // The row just posted is taken to be the one with the highest trans_id. Its
                // create_at is set to the given time so tests can order movements.
                DbAccess.Execute(conn, trx, "UPDATE trans_mutasi SET create_at = @1::timestamp WHERE trans_id = (SELECT MAX(trans_id) FROM trans_mutasi)", at);
                return "";
            }));
        }

        /// <summary>
        /// A purchase of one line; returns its purchase_product_id.
        /// </summary>
        public static long PurchaseLine(int supplierId, string no, int productId, int qty, decimal cost)
        {
            // The purchase header and its single line are two separate inserts outside a
            // transaction. The header id links them.
            long id = Convert.ToInt64(DbAccess.Scalar("INSERT INTO purchase (purchase_no, purchase_date, supplier_id) VALUES (@1, current_date, @2) RETURNING purchase_id", no, supplierId));
            return Convert.ToInt64(DbAccess.Scalar("INSERT INTO purchase_product (purchase_id, product_id, qty, unit_cost) VALUES (@1, @2, @3, @4) RETURNING purchase_product_id", id, productId, qty, cost));
        }

        /// <summary>
        /// A student saved through the service, with a photo of its own.
        /// </summary>
        public static long Student(string name, string dob = "2000-05-17")
        {
            var emp = new EmpPerson { NamaLengkap = name, Gender = "L", TglLahir = dob, BirthPlace = "SEMARANG", BirthPlaceJPN = "スマラン", StatusNikahId = 1, AgamaId = 1 };
            emp.Address.AddressLine = "JL. PEMUDA 1"; emp.Address.City = "SEMARANG"; emp.Address.NoHp = "0812";
            emp.Summary.LastPddkId = 3; emp.Summary.StatusEmpCode = "NEW"; emp.Summary.IsPengalamanKerja = "N"; emp.Summary.IsKeluarNegeri = "N";
            emp.Fisik.GolDarah = "O"; emp.Fisik.PernahKriminal = "N"; emp.Fisik.KelemahanWarna = "N"; emp.Fisik.TanganDominanCode = "KA";
            // The service fills emp.EmpId, and the next line uses it to attach the photo.
            Assert(new ERPService.Service.EmpSetupDataService().EmployeeDataDasarSaveUpdate(emp));
            DbAccess.Execute("UPDATE emp_fisik SET foto = @1 WHERE emp_id = @2", System.IO.File.ReadAllBytes(Photo()), emp.EmpId);
            return emp.EmpId;
        }

        /// <summary>
        /// A small JPEG file.
        /// </summary>
        public static string Photo()
        {
            // The file lands in the working folder and is overwritten on each call: a plain 30×40
            // image saved as JPEG.
            string file = System.IO.Path.GetFullPath("foto-test.jpg");
            using (var bmp = new System.Drawing.Bitmap(30, 40))
            {
                using (var g = System.Drawing.Graphics.FromImage(bmp)) g.Clear(System.Drawing.Color.SteelBlue);
                bmp.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return file;
        }

        /// <summary>
        /// The services return "" on success. Any other text fails the test with that text shown.
        /// </summary>
        public static void Assert(string result)
        {
            Xunit.Assert.Equal("", result);
        }
    }
}
