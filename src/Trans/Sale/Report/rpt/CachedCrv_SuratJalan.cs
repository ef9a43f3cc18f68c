/*
 * Supplies Crv_SuratJalan instances through ICachedReport. CreateReport builds a fresh report each
 * time, and the other members return fixed values whatever is assigned to them.
 */
namespace ERPView.Trans.Sale.Report.rpt
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrv_SuratJalan : Component, ICachedReport
    {
        public CachedCrv_SuratJalan()
        {
        }

        /// <summary>
        /// The setter discards its value, so the timeout is always DEFAULT_TIMEOUT; the two flags
        /// below ignore assignments the same way.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        public virtual ReportDocument CreateReport()
        {
            // The new report gets this component's Site.
            return new Crv_SuratJalan { Site = this.Site };
        }

        /// <summary>
        /// Returns null for every request, so no request-specific key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
