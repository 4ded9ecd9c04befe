/*
 * Wraps a Crystal Reports layout, named as the resource POS.SLNREPORTS.GA5-B2.rpt, in a strongly
 * typed ReportClass subclass, and pairs it with a component that builds fresh report instances for
 * a report cache. GA5_B2 exposes each section of the loaded report definition and each of its
 * parameter fields as a property that reads the engine's collections by fixed position. These
 * properties therefore stay correct only while the .rpt keeps the same section and parameter
 * order. CachedGA5_B2 implements ICachedReport with constant caching settings and hands out a new
 * GA5_B2, sited like itself, on every CreateReport call. Neither class declares fields of its own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace POS.SLNREPORTS
{
    /// <summary>
    /// Summary description for GA5_B2.
    /// </summary>
    public class GA5_B2 : ReportClass
    {
    	/// <summary>
    	/// Adds nothing to the base constructor; which layout the report stands for is given by the
    	/// resource-name overrides below, not by any argument here.
    	/// </summary>
    	public GA5_B2() : base()
    	{
    	}
    	
    	/// <summary>
    	/// Short resource name of the layout file. It keeps the hyphen of GA5-B2.rpt even though
    	/// the class name uses an underscore, because a C# identifier cannot contain a hyphen.
    	/// </summary>
    	public override string ResourceName
    	{
    	    get
    	    {
                return "GA5-B2.rpt";
    	    }
    	    // The setter discards any assigned value, so every read returns the constant above;
    	    // assigning a different name has no effect on this object.
    	    set
    	    {
    	    }
    	}

        /// <summary>
        /// Fixed at true for this report; the empty setter means callers cannot switch it off
        /// through this property.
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
        /// Namespace-qualified form of ResourceName: the namespace POS.SLNREPORTS, a dot, then
        /// GA5-B2.rpt gives POS.SLNREPORTS.GA5-B2.rpt. Nothing here derives it from the namespace,
        /// so renaming the namespace or the .rpt file requires editing this string and ResourceName
        /// by hand.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "POS.SLNREPORTS.GA5-B2.rpt";
            }
            // As with ResourceName, an assignment here is dropped and the getter keeps returning
            // the literal.
            set
            {
            }
        }


        #region Report Sections
        
        /// <summary>
        /// Gets the SectionDetail1 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            // Every section property in this region reads ReportDefinition.Sections by a
            // hard-coded position rather than by name, so on each call it returns whatever section
            // the loaded layout holds at that slot.
            get
            {
                // Position 0 is the first section of the definition. Adding, removing or moving a
                // section in the .rpt shifts every later index, so each property after the change
                // would hand back a neighbouring section instead.
                return ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection5 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection5
        {
            // Browsable(false) and hidden serialization keep these section properties out of the
            // designer's property grid and out of serialized designer code, so they are reached
            // only from code.
            get
            {
                // Indexes 1 to 4 feed properties named ReportHeaderSection5, 3, 4 and 2 in that
                // order; the digit in a property name does not follow its index, so identify a
                // section by the number in the return statement, not by its name.
                return ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection3 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection4 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Gets the ReportHeaderSection2 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeaderSection1 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                // Section2 takes index 5 and Section3 takes index 12, with six PageHeaderSection
                // properties at indexes 6 to 11 between them.
                return ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// Gets the PageHeaderSection12 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection12
        {
            get
            {
                // PageHeaderSection12 sits at index 6 although its name carries the highest number
                // of its run; PageHeaderSection7 through 11 follow at indexes 7 to 11.
                return ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        /// Gets the PageHeaderSection7 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection7
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Gets the PageHeaderSection8 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection8
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Gets the PageHeaderSection9 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection9
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// Gets the PageHeaderSection10 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection10
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// Gets the PageHeaderSection11 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection11
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// Gets the GroupHeaderSection2 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection18 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection18
        {
            get
            {
                // From index 13 the properties resume with ReportFooterSection18 through 29 at
                // indexes 13 to 24, each index being the name number minus 5 (for example 22 maps
                // to 17), then ReportFooterSection14 and 15 at 25 and 26.
                return ReportDefinition.Sections[13];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection19 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection19
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection20 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection20
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection21 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection21
        {
            get
            {
                return ReportDefinition.Sections[16];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection22 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection22
        {
            get
            {
                return ReportDefinition.Sections[17];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection23 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection23
        {
            get
            {
                return ReportDefinition.Sections[18];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection24 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection24
        {
            get
            {
                return ReportDefinition.Sections[19];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection25 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection25
        {
            get
            {
                return ReportDefinition.Sections[20];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection26 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection26
        {
            get
            {
                return ReportDefinition.Sections[21];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection27 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection27
        {
            get
            {
                return ReportDefinition.Sections[22];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection28 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection28
        {
            get
            {
                return ReportDefinition.Sections[23];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection29 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection29
        {
            get
            {
                return ReportDefinition.Sections[24];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection14 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection14
        {
            get
            {
                return ReportDefinition.Sections[25];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection15 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection15
        {
            get
            {
                return ReportDefinition.Sections[26];
            }
        }
        
        /// <summary>
        /// Gets the GroupFooterSection2 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                // Section4 at index 27 splits the ReportFooterSection properties into two
                // stretches, indexes 13 to 26 before it and 28 to 49 after it.
                return ReportDefinition.Sections[27];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection4 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection4
        {
            get
            {
                // The stretch after Section4 opens with ReportFooterSection4, 6, 5 and 2 at
                // indexes 28 to 31, again in an order unrelated to their name numbers.
                return ReportDefinition.Sections[28];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection6 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection6
        {
            get
            {
                return ReportDefinition.Sections[29];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection5 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection5
        {
            get
            {
                return ReportDefinition.Sections[30];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection2 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[31];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection37 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection37
        {
            get
            {
                // ReportFooterSection37 to 46 take the contiguous indexes 32 to 41; index equals
                // the name number minus 5 across this run, so ReportFooterSection40 maps to 35.
                return ReportDefinition.Sections[32];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection38 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection38
        {
            get
            {
                return ReportDefinition.Sections[33];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection39 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection39
        {
            get
            {
                return ReportDefinition.Sections[34];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection40 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection40
        {
            get
            {
                return ReportDefinition.Sections[35];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection41 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection41
        {
            get
            {
                return ReportDefinition.Sections[36];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection42 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection42
        {
            get
            {
                return ReportDefinition.Sections[37];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection43 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection43
        {
            get
            {
                return ReportDefinition.Sections[38];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection44 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection44
        {
            get
            {
                return ReportDefinition.Sections[39];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection45 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection45
        {
            get
            {
                return ReportDefinition.Sections[40];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection46 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection46
        {
            get
            {
                return ReportDefinition.Sections[41];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection9 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection9
        {
            get
            {
                // After that run the numbering jumps again: ReportFooterSection9, 10 and 11 at
                // indexes 42 to 44, 7 and 8 at 45 and 46, then 13, 12 and 3 at 47 to 49.
                return ReportDefinition.Sections[42];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection10 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection10
        {
            get
            {
                return ReportDefinition.Sections[43];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection11 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection11
        {
            get
            {
                return ReportDefinition.Sections[44];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection7 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection7
        {
            get
            {
                return ReportDefinition.Sections[45];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection8 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection8
        {
            get
            {
                return ReportDefinition.Sections[46];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection13 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection13
        {
            get
            {
                return ReportDefinition.Sections[47];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection12 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection12
        {
            get
            {
                return ReportDefinition.Sections[48];
            }
        }
        
        /// <summary>
        /// Gets the ReportFooterSection3 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[49];
            }
        }
        
        /// <summary>
        /// Gets the SectionFooter1 Section.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                // Index 50 is the highest one read, so the loaded definition needs at least 51
                // sections for every property in this region to resolve; Section5 is the last of
                // them.
                return ReportDefinition.Sections[50];
            }
        }
        #endregion
        
        #region Report Parameters

        /// <summary>
        /// Gets the Parameter_Header parameter field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_Header
        {
            // The parameter properties follow the same positional rule over
            // DataDefinition.ParameterFields: each returns the field at a fixed slot, so they keep
            // returning the same fields only while the parameter order in the .rpt stays
            // unchanged.
            get
            {
                // Slot 0 backs Parameter_Header; nothing here compares the field's own name with
                // the property name, so a reordered .rpt would go unnoticed at this point.
                return DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// Gets the Parameter_CST parameter field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CST
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Gets the Parameter_BILLTEXT parameter field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BILLTEXT
        {
            get
            {
                // Slots 2 and 3 back Parameter_BILLTEXT and Parameter_BILLSUBTEXT; the property
                // name is the only link to what each slot holds.
                return DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// Gets the Parameter_BILLSUBTEXT parameter field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BILLSUBTEXT
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// Gets the Parameter_BTITLE parameter field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BTITLE
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        /// <summary>
        /// Gets the Parameter_REGIONCURR parameter field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_REGIONCURR
        {
            get
            {
                // Slot 5 backs Parameter_REGIONCURR and slot 6 below backs Parameter_SNO,
                // continuing the one-property-per-index run from 0.
                return DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// Gets the Parameter_SNO parameter field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SNO
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// Gets the Parameter_CSName parameter field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CSName
        {
            get
            {
                // Slot 7 is the last one read, so the report must define at least eight parameter
                // fields; any field beyond slot 7 has no typed property and is reachable only
                // through DataDefinition.ParameterFields directly.
                return DataDefinition.ParameterFields[7];
            }
        }
        #endregion
    }
    
    
    /// <summary>
    /// The toolbox icon is a bitmap resource named report.bmp, looked up in the assembly and
    /// namespace of the ExportOptions type rather than in this assembly.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
    public class CachedGA5_B2 : Component, ICachedReport
    {
        /// <summary>
        /// Parameterless, as a designer-created Component needs; no report is built here, every
        /// report instance is made later in CreateReport.
        /// </summary>
        public CachedGA5_B2() : base() {}
        
        /// <summary>
        /// Indicates if the report should be cached.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always reads true; the empty setter drops any assignment, so the flag can only
                // be changed by overriding this virtual property in a subclass.
                return true;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Indicates if the report should be shared.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Fixed at false with an ignored setter, so this object never reports that
                // database logon information should be shared.
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the the cache refresh expiration timeout.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default timeout constant rather than a report-specific span;
                // because the setter is empty, a different timeout needs a subclass that overrides
                // this virtual property.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        public virtual ReportDocument CreateReport()
        {
            // A new GA5_B2 is built on each call instead of reusing one, so two callers never
            // receive the same report object from this method.
            GA5_B2 rpt = new GA5_B2();
            // Copying Site places the new report in the same container site as this component;
            // when this component is unsited, Site is null and the report is left unsited as well.
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Ignores the request and returns null every time, so no request-specific cache key is
        /// produced here; request is never dereferenced, so a null request is accepted too.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }   

    }
}
