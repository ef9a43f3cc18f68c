/*
 * Typed access to a report loaded from an embedded .rpt resource. Each Parameter_ property returns
 * the parameter field at a fixed index in DataDefinition.ParameterFields, and Section1 to Section5
 * return ReportDefinition.Sections 0 to 4. Callers set report parameters through these properties,
 * so every index must match the order defined inside the .rpt file.
 */
namespace ERPView.Trans.Sale.Report.rpt
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    public class Crv_SuratJalan : ReportClass
    {
        public Crv_SuratJalan()
        {
        }

        /// <summary>
        /// The properties are declared alphabetically, not by index: SHIPMENT_NO is 0,
        /// SHIPMENT_DATE 1, PELANGGAN 2, CATATAN 3, PRINTED_BY 4, SALESMAN 5, DRIVER 6, this one 7,
        /// PELANGGAN_UP 8, ALAMAT 9.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_ADMIN_GUDANG
        {
            get
            {
                return base.DataDefinition.ParameterFields[7];
            }
        }

        /// <summary>
        /// Index 9 is the highest used, so the report must define ten parameter fields for every
        /// property here to resolve.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_PRM_ALAMAT
        {
            get
            {
                return base.DataDefinition.ParameterFields[9];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_CATATAN
        {
            get
            {
                return base.DataDefinition.ParameterFields[3];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_PRM_DRIVER
        {
            get
            {
                return base.DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// Only the index decides which parameter is returned. If the parameters are reordered in
        /// the .rpt, the index must change with them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_PRM_PELANGGAN
        {
            get
            {
                return base.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_PELANGGAN_UP
        {
            get
            {
                return base.DataDefinition.ParameterFields[8];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_PRINTED_BY
        {
            get
            {
                return base.DataDefinition.ParameterFields[4];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IParameterField Parameter_PRM_SALESMAN
        {
            get
            {
                return base.DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_SHIPMENT_DATE
        {
            get
            {
                return base.DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Index 0 is the first parameter field of the report.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PRM_SHIPMENT_NO
        {
            get
            {
                return base.DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// Must equal the embedded resource path, namespace plus file name. The setter ignores
        /// assignments.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "ERPView.Trans.Sale.Report.rpt.Crv_SuratJalan.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Always true, and assignments are ignored.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// The bare file name that goes with FullResourceName; assignments are ignored.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "Crv_SuratJalan.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Sections are exposed purely by position, so Section1 is whatever the .rpt defines first.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// The fifth and last exposed section, at index 4.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }
    }
}
