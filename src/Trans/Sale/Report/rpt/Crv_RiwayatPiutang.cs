/*
 * Typed wrapper around an embedded Crystal Reports layout that the engine loads by
 * FullResourceName. The Section and parameter properties reach the loaded definition by fixed
 * index, so they must follow the order of sections and parameters in the .rpt layout. If that
 * order changes, they return the wrong object without failing. The resource-name setters discard
 * assignments, so the layout this class loads cannot be switched at runtime.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace ERPView.Trans.Sale.Report.rpt
{
public class Crv_RiwayatPiutang : ReportClass
{
  public Crv_RiwayatPiutang()
  {
  }

  public override string ResourceName
  {
    get
    {
      return "Crv_RiwayatPiutang.rpt";
    }
    set
    {
    }
  }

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

  public override string FullResourceName
  {
    get
    {
      // Namespace-qualified name of the embedded .rpt resource. It must match the manifest
      // resource name of that file, or the report cannot be loaded.
      return "ERPView.Trans.Sale.Report.rpt.Crv_RiwayatPiutang.rpt";
    }
    set
    {
    }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section1
  {
    get
    {
      // Sections run from index 0 to 6 in layout order, and each property below is bound to one
      // index.
      return base.ReportDefinition.Sections[0];
    }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section Section2
  {
    get
    {
      return base.ReportDefinition.Sections[1];
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public Section GroupHeaderSection1
  {
    get
    {
      // The group header at index 2 and the group footer at index 4 enclose Section3 at index 3.
      return base.ReportDefinition.Sections[2];
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public Section Section3
  {
    get
    {
      return base.ReportDefinition.Sections[3];
    }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Section GroupFooterSection1
  {
    get
    {
      return base.ReportDefinition.Sections[4];
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public Section Section4
  {
    get
    {
      return base.ReportDefinition.Sections[5];
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public Section Section5
  {
    get
    {
      return base.ReportDefinition.Sections[6];
    }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public IParameterField Parameter_CUSTOMER_NAME
  {
    get
    {
      // Parameters are positional too: Parameter_CUSTOMER_NAME is index 0 and
      // Parameter_TGL_PERIODE is index 1. Values must be set through them before the report is
      // shown.
      return base.DataDefinition.ParameterFields[0];
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public IParameterField Parameter_TGL_PERIODE
  {
    get
    {
      return base.DataDefinition.ParameterFields[1];
    }
  }
}
}
