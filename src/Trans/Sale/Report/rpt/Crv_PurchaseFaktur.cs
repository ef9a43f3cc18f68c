/*
 * A typed wrapper around the embedded Crystal report for the purchase faktur. The resource-name
 * overrides pick Crv_PurchaseFaktur.rpt. The properties reach its five parameters and five
 * sections by position. RptPurchaseFaktur fills the parameters through SetParameterValue by name,
 * so these indexes matter only to code that uses the properties.
 */
namespace ERPView.Trans.Sale.Report.rpt
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    /// <summary>
    /// The purchase faktur: the purchase's lines (PurchaseDetailListByPurchaseId) with its header.
    /// </summary>
    public class Crv_PurchaseFaktur : ReportClass
    {
        /// <summary>
        /// Left empty because the layout comes from the embedded report resource.
        /// </summary>
        public Crv_PurchaseFaktur()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_PURCHASE_NO
        {
            // Index 0 must be the first parameter in the .rpt. Renaming or reordering parameters
            // there breaks the match with these properties.
            get { return base.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_PURCHASE_DATE
        {
            get { return base.DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_SUPPLIER
        {
            get { return base.DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_TOTAL
        {
            // PRM_TOTAL receives the column sum that RptPurchaseFaktur computes, which is DBNull
            // when there are no item rows.
            get { return base.DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_PRINTED_BY
        {
            // The five parameters use indices 0 through 4.
            get { return base.DataDefinition.ParameterFields[4]; }
        }

        public override string FullResourceName
        {
            // Must match the manifest name of the embedded .rpt, built from the namespace and the
            // file name.
            get { return "ERPView.Trans.Sale.Report.rpt.Crv_PurchaseFaktur.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            // The setter discards values, so the property always reads true.
            set { }
        }

        public override string ResourceName
        {
            get { return "Crv_PurchaseFaktur.rpt"; }
            // The bare file name, kept consistent with FullResourceName.
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            // Sections are taken by position, from Sections[0] for Section1 to Sections[4] for
            // Section5.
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
            get { return base.ReportDefinition.Sections[4]; }
        }
    }
}
