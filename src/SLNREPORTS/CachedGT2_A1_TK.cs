/*
 * Mirrors CachedGT2_A1_PR for the GT2_A1_TK report. CreateReport builds a new GT2_A1_TK on every
 * call and hands it this component's Site. The caching answers are fixed: cacheable true, shared
 * logon false, and the timeout taken from CachedReportConstants.DEFAULT_TIMEOUT, with all setters
 * doing nothing.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;


namespace POS.SLNREPORTS
{
    using System.Drawing;
    
    
    /// <summary>
    ///		Summary description for CachedGT2_A1_TK.
    /// </summary>
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedGT2_A1_TK : Component, ICachedReport
    {
        public CachedGT2_A1_TK()
        {
        }

        /// <summary>
        ///		Indicates if the report should be cached on the server.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // Assignments are dropped, so the getter's true is the only value this property can
            // have.
            set
            {
            }
        }

        /// <summary>
        /// Kept out of the property grid and out of serialized designer code; the value is fixed at
        /// false whatever is assigned.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout comes from the shared constant on each read instead of from a field,
                // so setting CacheTimeOut changes nothing.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        /// <summary>
        ///		Create the ReportDocument object.
        /// </summary>
        /// <returns></returns>
        public virtual ReportDocument CreateReport()
        {
            // Each call produces a separate GT2_A1_TK, so state set on one returned report does
            // not carry over to the next.
            GT2_A1_TK rpt = new GT2_A1_TK();

            // The report gets the same Site as this component, which is null if the component has
            // not been sited.
            rpt.Site = this.Site;

            return rpt;
        }

        /// <summary>
        /// Returns customized cache document key
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The request is ignored and null is always returned.
            string key = null;
            return key;
        }
}
}
