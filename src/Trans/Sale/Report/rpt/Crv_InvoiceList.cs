/*
 * A typed wrapper around the embedded Crystal report for the sales invoice. The resource-name
 * overrides tell ReportClass which embedded .rpt to load. Each parameter property returns the
 * parameter at a fixed position, and each Section property returns the section at a fixed
 * position.
 */
namespace ERPView.Trans.Sale.Report.rpt
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    /// <summary>
    /// The sales invoice: the sale's lines (SaleDetailById) with the invoice's parameters.
    /// </summary>
    public class Crv_InvoiceList : ReportClass
    {
        /// <summary>
        /// Left empty because the report layout comes from the embedded resource named below, not
        /// from code.
        /// </summary>
        public Crv_InvoiceList()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_INVOICE_NO
        {
            // Parameters are looked up by position, so each index must follow the parameter order
            // inside Crv_InvoiceList.rpt. Reordering the parameters in the report design silently
            // shifts which property returns which field.
            get { return base.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_INVOICE_DATE
        {
            get { return base.DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_PELANGGAN
        {
            get { return base.DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_PELANGGAN_UP
        {
            get { return base.DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_CATATAN
        {
            get { return base.DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_TERBILANG
        {
            // PRM_TERBILANG sits at index 5 here. Callers that set values by name are unaffected
            // by this position.
            get { return base.DataDefinition.ParameterFields[5]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_PRINTED_BY
        {
            get { return base.DataDefinition.ParameterFields[6]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_ALAMAT
        {
            get { return base.DataDefinition.ParameterFields[7]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_BANK_ACCOUNT
        {
            get { return base.DataDefinition.ParameterFields[8]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_DISCOUNT
        {
            get { return base.DataDefinition.ParameterFields[9]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_SALESMAN
        {
            get { return base.DataDefinition.ParameterFields[10]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_DUE_DATE
        {
            // The twelve parameters occupy indices 0 through 11, and PRM_DUE_DATE is last. A
            // report with fewer parameters makes this getter throw.
            get { return base.DataDefinition.ParameterFields[11]; }
        }

        /// <summary>
        /// The full name is the namespace plus the file name. It must match the manifest name of
        /// the embedded .rpt, otherwise the report cannot load.
        /// </summary>
        public override string FullResourceName
        {
            get { return "ERPView.Trans.Sale.Report.rpt.Crv_InvoiceList.rpt"; }
            // The setter ignores assignments, so the resource name stays fixed.
            set { }
        }

        /// <summary>
        /// Always true, and the empty setter ignores any attempt to change it.
        /// </summary>
        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// The bare file name of the embedded report. It must stay in step with FullResourceName.
        /// </summary>
        public override string ResourceName
        {
            get { return "Crv_InvoiceList.rpt"; }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            // Section1 through Section5 map to Sections[0] through Sections[4]. They rely on the
            // report having at least five sections.
            get { return base.ReportDefinition.Sections[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return base.ReportDefinition.Sections[1]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return base.ReportDefinition.Sections[2]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return base.ReportDefinition.Sections[3]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            // Index 4 is the fifth section. A report design with fewer sections makes this getter
            // throw.
            get { return base.ReportDefinition.Sections[4]; }
        }
    }
}
