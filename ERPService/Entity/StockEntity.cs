namespace ERPService.Entity
{
    /// <summary>
    /// One stock movement: IOFlag "I" comes in at UnitCost, "O" goes out at the average cost.
    /// </summary>
    public class TransMutasi
    {
        public string GudangCode { get; set; }
        public string IOFlag { get; set; }
        public string TransDate { get; set; }
        public string TransTypeCode { get; set; }
        public int ProductId { get; set; }
        public int Qty { get; set; }
        public long RefTransId { get; set; }
        public decimal UnitCost { get; set; }
        public decimal TotalCost { get; set; }
    }
}
