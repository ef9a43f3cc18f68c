namespace ERPService.ApiEntity
{
    /// <summary>
    /// The head office's answer: result "" when taken, else the reason (or the new activity id).
    /// </summary>
    public class ResponseData
    {
        public string result { get; set; }
    }

    /// <summary>
    /// One invoice of a posting activity.
    /// </summary>
    public class PostInvoice
    {
        public long activity_id { get; set; }
        public string client_id { get; set; }
        public long invoice_id { get; set; }
        public string invoice_no { get; set; }
        public string post_date { get; set; }
        public string post_type_code { get; set; }
        public string invoice_date { get; set; }
        public string customer_name { get; set; }
        public string salesman_name { get; set; }
        public int jt_days { get; set; }
        public string jt_date { get; set; }
        public decimal invoice_amount { get; set; }
        public decimal paid_amount { get; set; }
        public decimal invoice_balance { get; set; }
    }

    /// <summary>
    /// The profit and loss of a branch from the 1st of the month to post_date.
    /// </summary>
    public class PostLabaRugi
    {
        public string cabang_code { get; set; }
        public string post_date { get; set; }
        public int bulan { get; set; }
        public int tahun { get; set; }
        public string create_by { get; set; }
        public long pendapatan_kotor { get; set; }
        public long diskon_penjualan { get; set; }
        public long return_penjualan { get; set; }
        public long pendapatan_bersih { get; set; }
        public long hpp { get; set; }
        public long laba_kotor { get; set; }
        public long beban_biaya { get; set; }
        public long laba_bersih { get; set; }
    }
}
