/*
 * A typed wrapper around the embedded Cr_CollectorPiutang.rpt. The resource-name overrides let the
 * Crystal engine load the layout, and the properties expose its parameter fields and sections by
 * position. DlgPrintCollectorPiutang creates it, sets its data and its parameters by name, and
 * shows it.
 */
namespace ERPView.Report.Header
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    /// <summary>
    /// The collector's list: the ticked receivables of one salesman, due per date.
    /// </summary>
    public class Cr_CollectorPiutang : ReportClass
    {
        public Cr_CollectorPiutang()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_JATUH_TEMPO
        {
            // Index 0 is returned as JATUH_TEMPO. The index follows the field order in the .rpt,
            // so reordering the parameters there changes which field this returns.
            get { return base.DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SALESMAN
        {
            // Index 1 is returned as SALESMAN, under the same ordering rule.
            get { return base.DataDefinition.ParameterFields[1]; }
        }

        public override string FullResourceName
        {
            get { return "ERPView.Report.Header.Cr_CollectorPiutang.rpt"; }
            // The setters ignore their value, so the resource names cannot be changed at run time.
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string ResourceName
        {
            get { return "Cr_CollectorPiutang.rpt"; }
            set { }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            // Section1 to Section5 map to indexes 0 to 4 of the report's section list, in report
            // order.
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
