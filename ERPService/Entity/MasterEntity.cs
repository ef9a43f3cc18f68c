/*
 * Data classes for products and people. EmpPerson nests address, summary and physical data, and
 * CvPerson flattens a person into the text a CV prints. OrderCompanyItem ties a person to an order
 * with a status code. None of them validates or converts its values.
 */
namespace ERPService.Entity
{
    public class ProductMaster
    {
        public int ProductId { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string ProductTypeCode { get; set; }
        public int UomId { get; set; }
        /// <summary>
        /// An int threshold; the class does not check it against any stock level.
        /// </summary>
        public int StokMin { get; set; }
        /// <summary>
        /// Two unit costs and three prices are kept side by side as decimal, so amounts keep exact
        /// decimal places; nothing here derives one from another.
        /// </summary>
        public decimal HppUnit { get; set; }
        public decimal HppUnitReal { get; set; }
        public decimal Price { get; set; }
        public decimal PriceGrosir { get; set; }
        public decimal PriceRetail { get; set; }
    }

    public class EmpAddress
    {
        public string AddressLine { get; set; }
        public string NoHp { get; set; }
        public string City { get; set; }
        public string Email { get; set; }
    }

    public class EmpSummary
    {
        public int AsalLpkId { get; set; }
        public string AsalLpkDesc { get; set; }
        public int LastPddkId { get; set; }
        public string LastPddkDesc { get; set; }
        /// <summary>
        /// Counts are stored as given, not computed from the related rows here.
        /// </summary>
        public int CountKeluarga { get; set; }
        public int CountLuarNegeri { get; set; }
        public string NoPassport { get; set; }
        public string Skill { get; set; }
        /// <summary>
        /// Text flags rather than bools; the class does not limit what they hold.
        /// </summary>
        public string IsPengalamanKerja { get; set; }
        public string IsKeluarNegeri { get; set; }
        public string StatusEmpCode { get; set; }
        public string MerokokCode { get; set; }
        /// <summary>
        /// A stored average as decimal; it is not recomputed from the test scores here.
        /// </summary>
        public decimal AvgPretest { get; set; }
    }

    public class EmpFisik
    {
        /// <summary>
        /// Measurements are decimal here, but the CV's tinggiBadan and beratBadan are text, so they
        /// are formatted before a CvPerson is filled.
        /// </summary>
        public decimal BeratBadan { get; set; }
        public decimal TinggiBadan { get; set; }
        public decimal UkPgg { get; set; }
        public decimal UkSepatu { get; set; }
        public string GolDarah { get; set; }
        public string PernahKriminal { get; set; }
        public string KelemahanWarna { get; set; }
        public string TanganDominanCode { get; set; }
        public string MerokokCode { get; set; }
        /// <summary>The photo (JPEG or PNG bytes); null leaves the stored one.</summary>
        public byte[] Foto { get; set; }
    }

    /// <summary>
    /// A student: the person with the address, summary and physical data that the constructor
    /// creates.
    /// </summary>
    public class EmpPerson
    {
        /// <summary>
        /// Creating the nested objects up front lets callers set Address, Summary or Fisik fields
        /// without a null check; a later assignment can still set them to null.
        /// </summary>
        public EmpPerson()
        {
            Address = new EmpAddress();
            Summary = new EmpSummary();
            Fisik = new EmpFisik();
        }

        public long EmpId { get; set; }
        public string NamaLengkap { get; set; }
        public string NamaLengkapJPN { get; set; }
        /// <summary>
        /// Free text; the class does not limit its values.
        /// </summary>
        public string Gender { get; set; }
        /// <summary>yyyy-MM-dd.</summary>
        public string TglLahir { get; set; }
        /// <summary>The birth date as seconds since 1970-01-01.</summary>
        public long TglLahirTs { get; set; }
        /// <summary>
        /// Text, not the Umur class of the same namespace.
        /// </summary>
        public string Umur { get; set; }
        public string BirthPlace { get; set; }
        public string BirthPlaceJPN { get; set; }
        /// <summary>
        /// Each Id and Desc pair is stored side by side; nothing here keeps them in step.
        /// </summary>
        public int StatusNikahId { get; set; }
        public string StatusNikahDesc { get; set; }
        public int AgamaId { get; set; }
        public string AgamaDesc { get; set; }
        public string HobiJenis { get; set; }
        public string HobiKategori { get; set; }
        public EmpAddress Address { get; set; }
        public EmpSummary Summary { get; set; }
        public EmpFisik Fisik { get; set; }
    }

    public class OrderCompanyItem
    {
        /// <summary>
        /// Links one person to one order; empStatusCode is free text.
        /// </summary>
        public long empId { get; set; }
        public long orderId { get; set; }
        public string empStatusCode { get; set; }
    }

    /// <summary>
    /// A student as a CV shows it, with the Japanese texts.
    /// </summary>
    public class CvPerson
    {
        public long empId { get; set; }
        public string namaSiswaIndo { get; set; }
        public string namaSiswaJPN { get; set; }
        public string addressLine { get; set; }
        /// <summary>
        /// Both usiaStr and usia are text; the class holds no rule tying one to the other.
        /// </summary>
        public string usiaStr { get; set; }
        public string usia { get; set; }
        public string tglLahirJPN { get; set; }
        public string birthPlaceJPN { get; set; }
        public string sexJPN { get; set; }
        public string tinggiBadan { get; set; }
        public string beratBadan { get; set; }
        public string mataKanan { get; set; }
        public string mataKiri { get; set; }
        public string golDarah { get; set; }
        public string statusNikahJPN { get; set; }
        public string pddkAkhirJPN { get; set; }
        public string is_lemah_warna { get; set; }
        public string tangan_dominan_jpn { get; set; }
        public string hobiJPN { get; set; }
        public string olahragaJPN { get; set; }
        public string agama_desc_japan { get; set; }
        public string merokok_jpn { get; set; }
        public string lamaBelajarJapan { get; set; }
        public string periodeBelajarJapan { get; set; }
        public string noHP { get; set; }
        /// <summary>
        /// Yes or no facts are text here as well.
        /// </summary>
        public string isPernahKeLuarNegeri { get; set; }
        public string noPassport { get; set; }
        public string uk_pgg { get; set; }
        public string uk_sepatu { get; set; }
        public string is_kriminal { get; set; }
    }
}
