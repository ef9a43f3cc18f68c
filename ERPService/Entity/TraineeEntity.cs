namespace ERPService.Entity
{
    /// <summary>
    /// A trainee row (TraineeId) of a student (EmpId); dates are yyyy-MM-dd.
    /// </summary>
    public class TraineeMonitor
    {
        public long TraineeId { get; set; }
        public long EmpId { get; set; }
        public int AsalLPK { get; set; }
        public int LamaKontrak { get; set; }
        public string TglBerangkatPlan { get; set; }
        public string TglPddkPlan { get; set; }
        public string TglPulang { get; set; }
        public string JenisPekerjaan { get; set; }
        public string NamaKumiai { get; set; }
        public string NamaPerusahaan { get; set; }
        public string Keterangan { get; set; }
    }
}
