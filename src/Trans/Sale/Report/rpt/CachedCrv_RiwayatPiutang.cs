/*
 * Implements ICachedReport so the Crystal Reports cache can build Crv_RiwayatPiutang documents on
 * demand. The property values are fixed: cacheable, no shared database logon info, default timeout
 * and no custom cache key. Their setters discard whatever is assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace ERPView.Trans.Sale.Report.rpt
{
[ToolboxBitmap(typeof (ExportOptions), "report.bmp")]
public class CachedCrv_RiwayatPiutang : Component, ICachedReport
{
  public CachedCrv_RiwayatPiutang()
  {
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public virtual bool IsCacheable
  {
    get
    {
      return true;
    }
    set
    {
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public virtual bool ShareDBLogonInfo
  {
    get
    {
      return false;
    }
    set
    {
    }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public virtual TimeSpan CacheTimeOut
  {
    get
    {
      return CachedReportConstants.DEFAULT_TIMEOUT;
    }
    set
    {
    }
  }

  /// <summary>
  /// Each call returns a new report object, and copying Site ties it to the same container site as
  /// this component.
  /// </summary>
  public virtual ReportDocument CreateReport()
  {
    return new Crv_RiwayatPiutang()
    {
      Site = this.Site
    };
  }

  public virtual string GetCustomizedCacheKey(RequestContext request)
  {
    return null;
  }
}
}
