/*
 * Computes a print product's price parts from a JDF job description and stored price-part queries,
 * keeping every intermediate value and result as a string in static fields shared by every caller
 * in the process. ClearPricePartsCosts resets those fields to "0" and clears pricingError.
 * SetStaticDocumentValues then derives sides, pages, clicks, images and sheets from the JDF, wraps
 * each configured query as a VB function, compiles and runs the generated class through Scripting,
 * and writes the returned values back with SetStoredPart. pricingError is only raised during a
 * calculation and only cleared by the reset, so the reset must run before each calculation.
 * GetPortalsPartAssignedTo separately loads one price part's portal assignments from the database.
 */
using System;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Xml;
using System.Reflection;
using SD.LLBLGen.Pro.ORMSupportClasses;

using Zalrivex.Skyline.Library.Scripting;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityLayer.Configuration;
using System.Globalization;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class PricingManager
    {
        /// <summary>
        /// Looks up the current value of a price part by name, lowering the name first, so
        /// "ProductPrice" and "productprice" both match. A known part whose field holds a non-empty
        /// string returns that string. An unknown name, or a known part whose field is empty, falls
        /// through every case and returns String.Empty. After ClearPricePartsCosts every known part
        /// holds "0", so callers then see "0" rather than an empty string.
        /// </summary>
        private static string GetStoredPart(string partname)
        {
            switch (partname.ToLower())
            {
                case "backcoverprintedsides":
                    if (backcoverprintedsides != String.Empty)
                    {
                        return backcoverprintedsides;
                    }
                    break;
                case "frontcoverprintedsides":
                    if (frontcoverprintedsides != String.Empty)
                    {
                        return frontcoverprintedsides;
                    }
                    break;
                case "documentbodyprintedsides":
                    if (documentbodyprintedsides != String.Empty)
                    {
                        return documentbodyprintedsides;
                    }
                    break;
                case "backcovernoneprintedsheets":
                    if (backcovernoneprintedsheets != String.Empty)
                    {
                        return backcovernoneprintedsheets;
                    }
                    break;
                case "frontcovernoneprintedsheets":
                    if (frontcovernoneprintedsheets != String.Empty)
                    {
                        return frontcovernoneprintedsheets;
                    }
                    break;
                case "documentbodynoneprintedsheets":
                    if (documentbodynoneprintedsheets != String.Empty)
                    {
                        return documentbodynoneprintedsheets;
                    }
                    break;
                case "backcoverclicks":
                    if (backcoverclicks != String.Empty)
                    {
                        return backcoverclicks;
                    }
                    break;
                case "backcoverimages":
                    if (backcoverimages != String.Empty)
                    {
                        return backcoverimages;
                    }
                    break;
                case "backcoverpages":
                    if (backcoverpages != String.Empty)
                    {
                        return backcoverpages;
                    }
                    break;
                case "backcoversheets":
                    if (backcoversheets != String.Empty)
                    {
                        return backcoversheets;
                    }
                    break;
                case "documentbodyclicks":
                    if (documentbodyclicks != String.Empty)
                    {
                        return documentbodyclicks;
                    }
                    break;
                case "documentbodyimages":
                    if (documentbodyimages != String.Empty)
                    {
                        return documentbodyimages;
                    }
                    break;
                case "documentbodypages":
                    if (documentbodypages != String.Empty)
                    {
                        return documentbodypages;
                    }
                    break;
                case "documentbodysheets":
                    if (documentbodysheets != String.Empty)
                    {
                        return documentbodysheets;
                    }
                    break;
                case "frontcoverclicks":
                    if (frontcoverclicks != String.Empty)
                    {
                        return frontcoverclicks;
                    }
                    break;
                case "frontcoverimages":
                    if (frontcoverimages != String.Empty)
                    {
                        return frontcoverimages;
                    }
                    break;
                case "frontcoverpages":
                    if (frontcoverpages != String.Empty)
                    {
                        return frontcoverpages;
                    }
                    break;
                case "frontcoversheets":
                    if (frontcoversheets != String.Empty)
                    {
                        return frontcoversheets;
                    }
                    break;
                case "totalbackcoversheets":
                    if (totalbackcoversheets != String.Empty)
                    {
                        return totalbackcoversheets;
                    }
                    break;
                case "totaldocumentbodysheets":
                    if (totaldocumentbodysheets != String.Empty)
                    {
                        return totaldocumentbodysheets;
                    }
                    break;
                case "totalfrontcoversheets":
                    if (totalfrontcoversheets != String.Empty)
                    {
                        return totalfrontcoversheets;
                    }
                    break;
                case "totaldocumentsheets":
                    if (totaldocumentsheets != String.Empty)
                    {
                        return totaldocumentsheets;
                    }
                    break;
                case "totalbodycost":
                    if (totalbodycost != String.Empty)
                    {
                        return totalbodycost;
                    }
                    break;
                case "totalfrontcovercost":
                    if (totalfrontcovercost != String.Empty)
                    {
                        return totalfrontcovercost;
                    }
                    break;
                case "totalbackcovercost":
                    if (totalbackcovercost != String.Empty)
                    {
                        return totalbackcovercost;
                    }
                    break;
                case "bindingcost":
                    if (bindingcost != String.Empty)
                    {
                        return bindingcost;
                    }
                    break;
                case "productmarkup":
                    if (productmarkup != String.Empty)
                    {
                        return productmarkup;
                    }
                    break;
                case "frontcoverprintingcost":
                    if (frontcoverprintingcost != String.Empty)
                    {
                        return frontcoverprintingcost;
                    }
                    break;
                case "backcoverprintingcost":
                    if (backcoverprintingcost != String.Empty)
                    {
                        return backcoverprintingcost;
                    }
                    break;
                case "documentbodyprintingcost":
                    if (documentbodyprintingcost != String.Empty)
                    {
                        return documentbodyprintingcost;
                    }
                    break;
                case "backcoverlaminatingcost":
                    if (backcoverlaminatingcost != String.Empty)
                    {
                        return backcoverlaminatingcost;
                    }
                    break;
                case "documentbodylaminatingcost":
                    if (documentbodylaminatingcost != String.Empty)
                    {
                        return documentbodylaminatingcost;
                    }
                    break;
                case "frontcoverlaminatingcost":
                    if (frontcoverlaminatingcost != String.Empty)
                    {
                        return frontcoverlaminatingcost;
                    }
                    break;
                case "productprice":
                    if (productprice != String.Empty)
                    {
                        return productprice;
                    }
                    break;
                case "backcoverlabourcost":
                    if (backcoverlabourcost != String.Empty)
                    {
                        return backcoverlabourcost;
                    }
                    break;
                case "documentbodylabourcost":
                    if (documentbodylabourcost != String.Empty)
                    {
                        return documentbodylabourcost;
                    }
                    break;
                case "frontcoverlabourcost":
                    if (frontcoverlabourcost != String.Empty)
                    {
                        return frontcoverlabourcost;
                    }
                    break;
                case "backcovermediacost":
                    if (backcovermediacost != String.Empty)
                    {
                        return backcovermediacost;
                    }
                    break;
                case "frontcovermediacost":
                    if (frontcovermediacost != String.Empty)
                    {
                        return frontcovermediacost;
                    }
                    break;
                case "documentbodymediacost":
                    if (documentbodymediacost != String.Empty)
                    {
                        return documentbodymediacost;
                    }
                    break;
                case "additionalfrontcovercost":
                    if (additionalfrontcovercost != String.Empty)
                    {
                        return additionalfrontcovercost;
                    }
                    break;
                case "additionalbackcovercost":
                    if (additionalbackcovercost != String.Empty)
                    {
                        return additionalbackcovercost;
                    }
                    break;
                case "additionaldocumentbodycost":
                    if (additionaldocumentbodycost != String.Empty)
                    {
                        return additionaldocumentbodycost;
                    }
                    break;
                case "additionalfulldocumentcost":
                    if (additionalfulldocumentcost != String.Empty)
                    {
                        return additionalfulldocumentcost;
                    }
                    break;
                case "additionalproductcost":
                    if (additionalproductcost != String.Empty)
                    {
                        return additionalproductcost;
                    }
                    break;
                case "scalingcost":
                    if (scalingcost != String.Empty)
                    {
                        return scalingcost;
                    }
                    break;
                case "producttaxrate":
                    if (producttaxrate != String.Empty)
                    {
                        return producttaxrate;
                    }
                    break;
                case "prioritycost":
                    if (prioritycost != String.Empty)
                    {
                        return prioritycost;
                    }
                    break;
                case "deliverycost":
                    if (deliverycost != String.Empty)
                    {
                        return deliverycost;
                    }
                    break;
                case "deliverytax":
                    if (deliverytax != String.Empty)
                    {
                        return deliverytax;
                    }
                    break;
            }
            // Reached both for names with no case and for parts whose stored text is empty, so
            // callers cannot tell the two apart from the result.
            return String.Empty;
        }

        /// <summary>
        /// Writes a value into the static field of the named part. Unlike GetStoredPart, the name
        /// is matched exactly as given, without lowering, so only lower-case names hit a case and
        /// any other name is ignored without error. SetStaticDocumentValues passes the keys of the
        /// script's result Hashtable, and those keys are lower case because the whole script source
        /// is lowered before compiling.
        /// </summary>
        private static void SetStoredPart(string partname, string value)
        {
            switch (partname)
            {
                case "backcoverprintedsides":
                    backcoverprintedsides = value;
                    break;
                case "frontcoverprintedsides":
                    frontcoverprintedsides = value;
                    break;
                case "documentbodyprintedsides":
                    documentbodyprintedsides = value;
                    break;
                case "backcovernoneprintedsheets":
                    backcovernoneprintedsheets = value;
                    break;
                case "frontcovernoneprintedsheets":
                    frontcovernoneprintedsheets = value;
                    break;
                case "documentbodynoneprintedsheets":
                    documentbodynoneprintedsheets = value;
                    break;
                case "totalbodycost":
                    totalbodycost = value;
                    break;
                case "totalfrontcovercost":
                    totalfrontcovercost = value;
                    break;
                case "totalbackcovercost":
                    totalbackcovercost = value;
                    break;
                case "bindingcost":
                    bindingcost = value;
                    break;
                case "productmarkup":
                    productmarkup = value;
                    break;
                case "backcoverclicks":
                    backcoverclicks = value;
                    break;
                case "backcoverpages":
                    backcoverpages = value;
                    break;
                case "backcoversheets":
                    backcoversheets = value;
                    break;
                case "documentbodyclicks":
                    documentbodyclicks = value;
                    break;
                case "documentbodypages":
                    documentbodypages = value;
                    break;
                case "documentbodysheets":
                    documentbodysheets = value;
                    break;
                case "frontcoverclicks":
                    frontcoverclicks = value;
                    break;
                case "frontcoverimages":
                    frontcoverimages = value;
                    break;
                case "backcoverimages":
                    backcoverimages = value;
                    break;
                case "documentbodyimages":
                    documentbodyimages = value;
                    break;
                case "frontcoverpages":
                    frontcoverpages = value;
                    break;
                case "frontcoversheets":
                    frontcoversheets = value;
                    break;
                case "totalbackcoversheets":
                    totalbackcoversheets = value;
                    break;
                case "totaldocumentbodysheets":
                    totaldocumentbodysheets = value;
                    break;
                case "totalfrontcoversheets":
                    totalfrontcoversheets = value;
                    break;
                case "totaldocumentsheets":
                    totaldocumentsheets = value;
                    break;
                case "backcoverprintingcost":
                    backcoverprintingcost = value;
                    break;
                case "documentbodyprintingcost":
                    documentbodyprintingcost = value;
                    break;
                case "frontcoverprintingcost":
                    frontcoverprintingcost = value;
                    break;
                case "backcoverlaminatingcost":
                    backcoverlaminatingcost = value;
                    break;
                case "documentbodylaminatingcost":
                    documentbodylaminatingcost = value;
                    break;
                case "frontcoverlaminatingcost":
                    frontcoverlaminatingcost = value;
                    break;
                case "productprice":
                    productprice = value;
                    break;
                case "backcoverlabourcost":
                    backcoverlabourcost = value;
                    break;
                case "documentbodylabourcost":
                    documentbodylabourcost = value;
                    break;
                case "frontcoverlabourcost":
                    frontcoverlabourcost = value;
                    break;
                case "backcovermediacost":
                    backcovermediacost = value;
                    break;
                case "frontcovermediacost":
                    frontcovermediacost = value;
                    break;
                case "documentbodymediacost":
                    documentbodymediacost = value;
                    break;
                case "additionalfrontcovercost":
                    additionalfrontcovercost = value;
                    break;
                case "additionalbackcovercost":
                    additionalbackcovercost = value;
                    break;
                case "additionaldocumentbodycost":
                    additionaldocumentbodycost = value;
                    break;
                case "additionalfulldocumentcost":
                    additionalfulldocumentcost = value;
                    break;
                case "additionalproductcost":
                    additionalproductcost = value;
                    break;
                case "scalingcost":
                    scalingcost = value;
                    break;
                case "producttaxrate":
                    producttaxrate = value;
                    break;
                case "prioritycost":
                    prioritycost = value;
                    break;
                case "deliverycost":
                    deliverycost = value;
                    break;
                case "deliverytax":
                    deliverytax = value;
                    break;
            }
        }

        /// <summary>
        /// Resets every price part field to "0" and clears pricingError, so values and a failure
        /// flag from an earlier calculation in these shared static fields do not carry into the
        /// next one. A cost part that the next calculation does not set stays at "0".
        /// </summary>
        private static void ClearPricePartsCosts()
        {
            // This is the only place the flag is set back to false; SetStaticDocumentValues only
            // ever raises it.
            pricingError = false;
            backcoverprintedsides = "0";
            frontcoverprintedsides = "0";
            documentbodyprintedsides = "0";

            backcovernoneprintedsheets = "0";
            frontcovernoneprintedsheets = "0";
            documentbodynoneprintedsheets = "0";

            backcoverclicks = "0";
            backcoverpages = "0";
            backcoversheets = "0";
            documentbodyclicks = "0";
            documentbodypages = "0";
            documentbodysheets = "0";
            frontcoverclicks = "0";
            frontcoverimages = "0";
            backcoverimages = "0";
            documentbodyimages = "0";
            frontcoverpages = "0";
            frontcoversheets = "0";

            totalbackcoversheets = "0";
            totaldocumentbodysheets = "0";
            totalfrontcoversheets = "0";

            totaldocumentsheets = "0";

            totalbodycost = "0";
            totalfrontcovercost = "0";
            totalbackcovercost = "0";
            bindingcost = "0";
            productmarkup = "0";

            backcoverprintingcost = "0";
            documentbodyprintingcost = "0";
            frontcoverprintingcost = "0";

            backcoverlaminatingcost = "0";
            documentbodylaminatingcost = "0";
            frontcoverlaminatingcost = "0";

            productprice = "0";

            backcoverlabourcost = "0";
            documentbodylabourcost = "0";
            frontcoverlabourcost = "0";

            backcovermediacost = "0";
            documentbodymediacost = "0";
            frontcovermediacost = "0";
            additionalfrontcovercost = "0";
            additionaldocumentbodycost = "0";
            additionalfulldocumentcost = "0";
            additionalproductcost = "0";
            scalingcost = "0";
            producttaxrate = "0";
            prioritycost = "0";
            deliverycost = "0";
            deliverytax = "0";
            additionalbackcovercost = "0";
        }

        /// <summary>
        /// Wraps the generated main body and helper functions in a VB class named Script that
        /// implements IScript. The main body becomes Price(), the helpers follow it, and the text
        /// of ReturnPredefinedFunctions is appended before End Class. The whole result is lowered.
        /// VB keywords and identifiers are case-insensitive, so lowering keeps the code compilable
        /// while making key strings such as "productprice" lower case.
        /// </summary>
        private static string CreateQueryWithFunctions(string mainFunction, string subFunctions)
        {
            string sourceCodeQuery = "Imports System.Collections" + Environment.NewLine +
                "Public Class Script" + Environment.NewLine +
                "Implements  Zalrivex.Skyline.Library.Scripting.IScript" + Environment.NewLine +
                 "Public Function Price() as Object Implements  Zalrivex.Skyline.Library.Scripting.IScript.Price" + Environment.NewLine +
                 mainFunction.ToLower() + Environment.NewLine +
                 "End Function" + Environment.NewLine +
                 subFunctions.ToLower() + Environment.NewLine +
                 ReturnPredefinedFunctions() +
                 "End Class";
            // Rewrites the authoring shorthand into VB: "!=" becomes "<>", and roundup, rounddown
            // and round map to System.Math.Ceiling, Floor and Round. The replacements run in that
            // order because "round" is a prefix of the other two. For example, "roundup(x / 2)" is
            // turned into a Ceiling call before the round pass, which then finds no "round" left
            // in it; doing round first would produce "System.Math.Roundup". Math.Round rounds
            // halves to even by default, so round(2.5) yields 2 and round(3.5) yields 4.
            sourceCodeQuery = sourceCodeQuery.ToLower().Replace("!=", "<>").ToLower().Replace("roundup", "System.Math.Ceiling").ToLower().Replace("rounddown", "System.Math.Floor").ToLower().Replace("round", "System.Math.Round");

            return sourceCodeQuery;
        }

        /// <summary>
        /// Compiles VB source in memory and returns whatever the compiled IScript's Price()
        /// returns. Every failure yields the boxed integer 0 instead of throwing: an exception from
        /// compiling, any compiler error, or an exception thrown by Price(). Callers must therefore
        /// check the result's type. SetStaticDocumentValues treats anything that is not a Hashtable
        /// as a pricing error.
        /// </summary>
        private static object RunScript(string scriptSource)
        {
            object result = null;
            CompilerResults results = null;
            ArrayList refAssemblies = new ArrayList();
            // The script may use types from the assembly Scripting.GetCurrentAssembly returns,
            // such as IScript, and from the assembly that defines Hashtable, which the generated
            // code creates and returns. The Hashtable instance here serves only to find that
            // assembly's location.
            refAssemblies.Add(Scripting.GetCurrentAssembly());
            Hashtable HshTbl = new Hashtable();
            string parth = Assembly.GetAssembly(HshTbl.GetType()).Location;
            refAssemblies.Add(parth);

            try
            {
                // The source is lowered again here, so text added after CreateQueryWithFunctions'
                // last lowering is lowered too, such as the mixed-case System.Math.Round inserted
                // by its final replacement; VB accepts either case.
                results = Scripting.CompileScript(scriptSource.ToLower(), refAssemblies, Languages.VB);
            }
            catch
            {
                return 0;
            }

            if (results.Errors.Count == 0)
            {
                // The object Scripting.FindInterface returns for "IScript" is cast outside the
                // try. A null result passes the cast and then fails when Price() is called inside
                // the try, which turns it into the 0 result.
                IScript s = (IScript)Scripting.FindInterface(results.CompiledAssembly, "IScript");
                try
                {
                    result = s.Price();
                }
                catch
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Adds the query for one price part to functions when priceParts holds an entry under that
        /// name. The entry is parsed as XML and passed with the JDF and portal id to GetFirstQuery,
        /// whose result is stored as a string under the same name. A missing entry adds nothing, so
        /// that part is left out of the generated script. Invalid XML makes LoadXml throw
        /// XmlException. Hashtable.Add throws ArgumentException for a name already present, so each
        /// name may be added only once per functions table.
        /// </summary>
        private static void AddQueryToHashTable(Hashtable priceParts, string name, Hashtable functions, string jdf, Guid? portalId)
        {
            if (priceParts[name] != null)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(priceParts[name] as string);
                functions.Add(name, GetFirstQuery(doc, jdf, portalId, priceParts).ToString());
            }
        }

        /// <summary>
        /// Runs a full calculation for one JDF document against the configured price parts: first
        /// the derived counts, then the query-based costs. The counts are computed in C# from JDF
        /// values and stored as strings, and each later step parses the strings written by earlier
        /// ones, so the order of these assignments matters. All configured queries are compiled
        /// into one VB script, so a single query that fails to compile or throws makes RunScript
        /// fail, sets pricingError, and leaves no script result stored.
        /// </summary>
        private static void SetStaticDocumentValues(string jdf, Hashtable priceParts)
        {
            // One Xpath instance is shared by every GetJdfValueFromName call in this method.
            Xpath jdfxpath = new Xpath();
            // PrintedSides turns each part's JDF sides value into 1, 2 or 0. Values are written
            // with the en-GB number format and read back below with cultureFormat or Int32.Parse.
            frontcoverprintedsides = PrintedSides(GetJdfValueFromName("jdffrontcoverprintedsides", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            backcoverprintedsides = PrintedSides(GetJdfValueFromName("jdfbackcoverprintedsides", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            documentbodyprintedsides = PrintedSides(GetJdfValueFromName("jdfdocumentbodyprintedsides", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);

            // The same sides values decide whether a part counts as a blank sheet: NotPrinted or
            // PrePrinted give 1, anything else 0. These values are used below only when a part's
            // printed sheet count comes out as 0.
            frontcovernoneprintedsheets = NonePrintedSheets(GetJdfValueFromName("jdffrontcoverprintedsides", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            backcovernoneprintedsheets = NonePrintedSheets(GetJdfValueFromName("jdfbackcoverprintedsides", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            documentbodynoneprintedsheets = NonePrintedSheets(GetJdfValueFromName("jdfdocumentbodyprintedsides", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);

            // Cover pages are the imposition count times the printed sides: a JDF number-up of "2
            // 2" with two-sided printing gives 4 × 2 = 8 pages. An unprinted cover gives 0 and its
            // number-up is not read.
            frontcoverpages = BackAndFrontCoverPages(Double.Parse(frontcoverprintedsides, cultureFormat), GetJdfValueFromName("jdffrontcovernumup", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            backcoverpages = BackAndFrontCoverPages(Double.Parse(backcoverprintedsides, cultureFormat), GetJdfValueFromName("jdfbackcovernumup", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            // The body gets whatever pages of the document the covers do not take; for example, 40
            // pages with 8 front and 0 back cover pages leaves 32. The cover page strings parse as
            // Int32 because they are whole-number products of NumUp and the sides.
            documentbodypages = DocumentBodyPages(Int32.Parse(GetJdfValueFromName("jdfnumberofpages", jdf, jdfxpath)), Int32.Parse(backcoverpages), Int32.Parse(frontcoverpages)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            //get clicks for all parts
            frontcoverclicks = Clicks(Double.Parse(frontcoverprintedsides, cultureFormat), Double.Parse(frontcoverpages, cultureFormat), GetJdfValueFromName("frontcovernumup", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            // Each part's clicks are its pages divided by its number-up, rounded up: 32 body pages
            // at "2 2" give Ceiling(32 / 4) = 8.
            backcoverclicks = Clicks(Double.Parse(backcoverprintedsides, cultureFormat), Double.Parse(backcoverpages, cultureFormat), GetJdfValueFromName("backcovernumup", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            documentbodyclicks = Clicks(Double.Parse(documentbodyprintedsides, cultureFormat), Double.Parse(documentbodypages, cultureFormat), GetJdfValueFromName("documentbodynumup", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            //Get number of printed images for all parts
            frontcoverimages = Images(Double.Parse(frontcoverprintedsides, cultureFormat), Double.Parse(frontcoverpages, cultureFormat), GetJdfValueFromName("frontcovernumup", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            // Images use the same formula as clicks, so for the same inputs each part's image
            // count equals its click count.
            backcoverimages = Images(Double.Parse(backcoverprintedsides, cultureFormat), Double.Parse(backcoverpages, cultureFormat), GetJdfValueFromName("backcovernumup", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            documentbodyimages = Images(Double.Parse(documentbodyprintedsides, cultureFormat), Double.Parse(documentbodypages, cultureFormat), GetJdfValueFromName("documentbodynumup", jdf, jdfxpath)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);

            //get sheets for all parts
            frontcoversheets = Sheets(Double.Parse(frontcoverprintedsides, cultureFormat), Int32.Parse(frontcoverimages), Int32.Parse(frontcoverpages)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            // Sheets are derived from images and sides (see Sheets). An unprinted part falls back
            // to its page count, which is 0 for an unprinted cover.
            backcoversheets = Sheets(Double.Parse(backcoverprintedsides, cultureFormat), Int32.Parse(backcoverimages), Int32.Parse(backcoverpages)).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            documentbodysheets = Sheets(Double.Parse(documentbodyprintedsides, cultureFormat), Int32.Parse(documentbodyimages), Int32.Parse(documentbodypages)).ToString();

            // A part with no printed sheets is charged its blank sheets instead. A cover marked
            // NotPrinted or PrePrinted has 0 pages and so 0 sheets above, and it gets 1 sheet
            // here. A cover with any other unprinted sides value stays at "0".
            if (frontcoversheets == "0")
            {
                frontcoversheets = frontcovernoneprintedsheets;
            }
            if (backcoversheets == "0")
            {
                backcoversheets = backcovernoneprintedsheets;
            }
            if (documentbodysheets == "0")
            {
                documentbodysheets = documentbodynoneprintedsheets;
            }

            // Per-copy sheets are multiplied by the JDF document quantity: 3 front cover sheets
            // for 100 copies give 300.
            totalfrontcoversheets = TotalSheets(Int32.Parse(frontcoversheets), Int32.Parse(GetJdfValueFromName("jdfdocumentquantity", jdf, jdfxpath))).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            totalbackcoversheets = TotalSheets(Int32.Parse(backcoversheets), Int32.Parse(GetJdfValueFromName("jdfdocumentquantity", jdf, jdfxpath))).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            totaldocumentbodysheets = TotalSheets(Int32.Parse(documentbodysheets), Int32.Parse(GetJdfValueFromName("jdfdocumentquantity", jdf, jdfxpath))).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);
            // The document total is the sum of the three part totals, parsed back from their
            // strings.
            Int32 amountofsheets = Int32.Parse(totalfrontcoversheets) + Int32.Parse(totalbackcoversheets) + Int32.Parse(totaldocumentbodysheets);
            totaldocumentsheets = amountofsheets.ToString(System.Globalization.CultureInfo.GetCultureInfo("en-GB").NumberFormat);

            //------------------------------------queryfunctions-------
            Hashtable function = new Hashtable();
            // No portal id is set, so GetFirstQuery receives null for every part.
            Guid? portalId = null;
            // Each configured part contributes one query keyed by its lower-case name, and parts
            // with no entry in priceParts are skipped. These names match the cases of
            // SetStoredPart, which is what lets the script's results be written back by key.
            AddQueryToHashTable(priceParts, "productprice", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "bindingcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "additionalproductcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "additionalfulldocumentcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "scalingcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "productmarkup", function, jdf, portalId);

            AddQueryToHashTable(priceParts, "frontcoverlaminatingcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "backcoverlaminatingcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "documentbodylaminatingcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "additionaldocumentbodycost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "additionalfrontcovercost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "additionalbackcovercost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "frontcoverlabourcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "backcoverlabourcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "documentbodylabourcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "producttaxrate", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "frontcovermediacost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "backcovermediacost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "documentbodymediacost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "frontcoverprintingcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "backcoverprintingcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "documentbodyprintingcost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "deliverycost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "prioritycost", function, jdf, portalId);
            AddQueryToHashTable(priceParts, "deliverytax", function, jdf, portalId);
            //-----------------------------------------------------------

            string funcmain = "Dim functionvalues As Hashtable = New Hashtable()";
            // funcmain becomes the body of Price(): it creates a Hashtable, adds one entry per
            // query by calling that query's generated getter, and returns the table. funcsubfuncs
            // collects one getter per query, each a VB function whose body is the query text.
            string funcsubfuncs = string.Empty;
            int N = 0;
            foreach (DictionaryEntry dc in function)
            {
                // The delivery tax query is not scripted. Its query string is stored directly in
                // the deliverytax field, and because it is skipped here, the script's result never
                // contains deliverytax.
                if (dc.Key.ToString() == "deliverytax")
                {
                    deliverytax = dc.Value.ToString();
                }
                else
                {
                    // A query with empty text gets no getter and no entry, so its part keeps its
                    // current value.
                    if (dc.Value != null && dc.Value.ToString() != string.Empty)
                    {
                        // For the key "bindingcost" this appends FunctionValues.Add("bindingcost",
                        // getbindingcost()). The different case of FunctionValues and the declared
                        // functionvalues does not matter in VB, and the whole source is lowered
                        // anyway.
                        funcmain += Environment.NewLine + "FunctionValues.Add(" + '"' + dc.Key?.ToString() + '"' + ", get" + dc.Key?.ToString() + "())";
                        // The query text is inserted between the Function and End Function lines
                        // with no change except the lowering and shorthand rewrites, so it must be
                        // a valid VB function body.
                        funcsubfuncs += Environment.NewLine + "Function  get" + dc.Key?.ToString() + "() As String" + Environment.NewLine + dc.Value.ToString() + Environment.NewLine + "End Function";
                        N += 1;
                    }
                }
            }
            funcmain += Environment.NewLine + "Return FunctionValues";
            // After the class is built, empty lines and lines holding a single space are removed;
            // the rewrites in CreateQueryWithFunctions have already run by then.
            string vbcode = CreateQueryWithFunctions(funcmain, funcsubfuncs).Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine).Replace(Environment.NewLine + " " + Environment.NewLine, Environment.NewLine);
            // Hashtable enumeration order is not defined, so the order of the getters in the
            // generated source can vary between runs. Each getter is independent and is called
            // once from Price().
            object result = RunScript(vbcode);

            if (result != null)
            {
                if (result is Hashtable)
                {
                    Hashtable funcresult = result as Hashtable;
                    // An empty table, for example when no query had non-empty text, is flagged as
                    // an error, and the loop below then writes nothing.
                    if ((result as Hashtable).Count == 0)
                    {
                        pricingError = true;
                    }
                    // Each key is a lower-case part name and each value is the text a getter
                    // returned. SetStoredPart ignores any key that names no part.
                    foreach (DictionaryEntry d in funcresult)
                    {
                        SetStoredPart(d.Key.ToString(), d.Value.ToString());
                    }
                }
                else
                {
                    // A result that is not a Hashtable is the 0 that RunScript returns on any
                    // compile or run failure.
                    pricingError = true;
                    return;
                }
            }
            else
            {
                pricingError = true;
                return;
            }
        }
        /// <summary>
        /// Comparison is case-insensitive through lowering. Any value outside the four printed
        /// forms, including an empty string, counts as unprinted, and every later per-part formula
        /// then takes its printedSides-is-0 branch.
        /// </summary>
        private static double PrintedSides(string jdfPrintedSides)
        {
            //check the sides printed
            if (jdfPrintedSides.ToLower() == "onesided" || jdfPrintedSides.ToLower() == "onesidedback")
            {
                return 1;// one side printed
            }
            else if (jdfPrintedSides.ToLower() == "twosidedheadtohead" || jdfPrintedSides.ToLower() == "twosidedheadtofoot")
            {
                return 2;// two side printed
            }
            else
            {
                return 0;// none printed
            }
        }

        /// <summary>
        /// Returns 1 only for NotPrinted and PrePrinted, ignoring case, so the part counts as one
        /// blank sheet per copy; printed and unknown values give 0.
        /// </summary>
        private static double NonePrintedSheets(string jdfPrintedSides)
        {
            if (jdfPrintedSides.ToLower() == "notprinted" || jdfPrintedSides.ToLower() == "preprinted")
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Multiplies the imposition count from NumUp by the sides; for example, "1 2" printed
        /// one-sided gives 2 × 1 = 2. An unprinted part gives 0 without parsing the number-up.
        /// </summary>
        private static double BackAndFrontCoverPages(double printedSides, string jdfNumUp)
        {
            if (printedSides > 0)
            {
                return NumUp(jdfNumUp) * printedSides;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Subtracts both cover page counts from the JDF page count. With no printed covers the
        /// whole count goes to the body, for example 24 − (0 + 0) = 24.
        /// </summary>
        private static double DocumentBodyPages(int jdfNumberOfPages, int backCoverPages, int frontCoverPages)
        {
            return jdfNumberOfPages - (backCoverPages + frontCoverPages);
        }

        /// <summary>
        /// Divides pages by the number-up product and rounds up, so a partly filled sheet side
        /// still counts: 10 pages at "2 2" give Ceiling(10 / 4) = 3. An empty number-up counts as
        /// 1, giving one click per page. An unprinted part gives 0 clicks.
        /// </summary>
        private static double Clicks(double printedSides, double pages, string jdfNumUp)
        {
            if (printedSides > 0)
            {
                return Math.Ceiling(pages / NumUp(jdfNumUp));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same formula and result as Clicks: 10 pages at "2 2" give 3 images, and an unprinted
        /// part gives 0.
        /// </summary>
        private static double Images(double printedSides, double pages, string jdfNumUp)
        {
            if (printedSides > 0)
            {
                return Math.Ceiling(pages / NumUp(jdfNumUp));
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// For printed parts, sheets are the images divided by sides, rounded down, plus the
        /// remainder. So 5 images printed two-sided give Floor(2.5) + 1 = 3 sheets, 4 images give 2
        /// + 0 = 2, and one-sided printing gives one sheet per image. Because the int images is
        /// divided by a double, this is not integer division.
        /// </summary>
        private static double Sheets(double printedSides, int images, int pages)
        {
            if (printedSides > 0)
            {
                return Math.Floor(images / printedSides) + (images % printedSides);
            }
            else
            {
                // An unprinted part uses its page count as its sheet count.
                return pages;
            }
        }

        /// <summary>
        /// Scales per-copy sheets by the copy count; the Int32 product is computed before it is
        /// returned as a double.
        /// </summary>
        private static double TotalSheets(Int32 partSheets, Int32 jdfdocumentquantity)
        {
            return partSheets * jdfdocumentquantity;
        }

        /// <summary>
        /// Adds tax given as a percentage: a charge of 200 at a rate of 20 gives 200 + 4000 / 100 =
        /// 240.
        /// </summary>
        private static double MainFormula(double totalPrintingCharge, double taxRate)
        {
            return totalPrintingCharge + ((totalPrintingCharge * taxRate) / 100);
        }

        /// <summary>
        /// Cost of one part of one copy: clicks times the per-click printing cost, plus media,
        /// laminating and additional cost per sheet, plus labour once. For example, 8 clicks at
        /// 0.05, 3 sheets at 0.10 + 0.02 + 0, and labour of 1.00 give 0.40 + 0.36 + 1.00 = 1.76.
        /// </summary>
        private static double TotalPartCost(Int32 clicks, double printingCost, double mediaCost, Int32 sheets, double laminatingCost, double additionalCost, double labourCost)
        {
            return ((double)clicks * printingCost) + ((mediaCost + laminatingCost + additionalCost) * sheets) + labourCost;
        }

        /// <summary>
        /// Adds priority and delivery cost, then applies the delivery tax percentage to their sum:
        /// 5 + 10 at 20 gives 15 + 300 / 100 = 18.
        /// </summary>
        private static double TotalDeliveryCost(double priortyCost, double deliveryCost, double deliveryTax)
        {
            return priortyCost + deliveryCost + ((priortyCost + deliveryCost) * deliveryTax) / 100;
        }

        /// <summary>
        /// A productPrice of -1 means there is no fixed unit price. With a fixed price, the charge
        /// is that price times the quantity and every cost argument is ignored: 2.50 for 100 copies
        /// gives 250.
        /// </summary>
        private static double TotalPrintingCharge(double productPrice, Int32 jdfDocumentQty, double totalBodyCost, double totalFrontCoverCost,
            double totalBackCoverCost, double bindingCost, double additonalProductCost,
            double additionalFullDocCost, double scalingCost, double productMarkup)
        {
            if (productPrice != -1)
            {
                return productPrice * jdfDocumentQty;
            }
            else
            {
                // Otherwise the per-copy costs (body, covers, binding, additional product) are
                // multiplied by the quantity, and the scaling, full-document and markup amounts
                // are added once: (1.76 + 0.50 + 0.50 + 0.30 + 0) × 100 + 10 + 5 + 20 = 341.
                return ((totalBodyCost + totalFrontCoverCost + totalBackCoverCost + bindingCost + additonalProductCost) * (double)jdfDocumentQty) + scalingCost + additionalFullDocCost + productMarkup;
            }
        }

        /// <summary>
        /// Returns the markup that TotalPrintingCharge adds: 0 when a fixed productPrice (anything
        /// but -1) is used, otherwise productMarkup itself. The result depends on these two
        /// arguments alone.
        /// </summary>
        private static double ProductMarkUpAmount(double productPrice, Int32 jdfDocumentQty, double totalBodyCost, double totalFrontCoverCost,
            double totalBackCoverCost, double bindingCost, double additonalProductCost,
            double additionalFullDocCost, double scalingCost, double productMarkup)
        {
            if (productPrice != -1)
            {
                return 0;
            }
            else
            {
                return productMarkup;
            }
        }

        /// <summary>
        /// Reads a JDF number-up made of two space-separated integers and returns their product,
        /// the number of images per sheet side: "2 3" gives 6. An empty string gives 1. The string
        /// is split on single spaces and the first two pieces go to Int32.Parse, so a single number
        /// throws IndexOutOfRangeException and a non-numeric value or a doubled space throws
        /// FormatException.
        /// </summary>
        private static Int32 NumUp(string numberup)
        {
            if (numberup != String.Empty)
            {
                string[] numsplit = numberup.Split(new char[] { ' ' });
                Int32 num1 = Int32.Parse(numsplit[0]);
                Int32 num2 = Int32.Parse(numsplit[1]);
                return num1 * num2;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// Loads the PortalPricePart rows that link the given price part to portals. The prefetch
        /// path fetches each row's Portal entity too, so callers can read the portal without
        /// another query. No matching rows give an empty collection.
        /// </summary>
        public static EntityCollection GetPortalsPartAssignedTo(Guid partId)
        {
            EntityCollection portalPricePartCollection = new EntityCollection(new PortalPricePartEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            bucket.PredicateExpression.Add(PortalPricePartFields.PricePartId == partId);
            bucket.Relations.Add(PortalPricePartEntity.Relations.PortalEntityUsingPortalId);

            // The prefetch path is rooted at PortalPricePartEntity to match the collection's
            // factory. It loads the related Portal entities in a separate query and attaches them
            // to the fetched rows.
            IPrefetchPath2 prefetch = new SD.LLBLGen.Pro.ORMSupportClasses.PrefetchPath2((int)EntityType.PortalPricePartEntity);
            prefetch.Add(PortalPricePartEntity.PrefetchPathPortal);

            // The adapter is disposed when the using block ends, and the returned collection stays
            // usable as an in-memory set of entities.
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(portalPricePartCollection, bucket, prefetch);
            }

            return portalPricePartCollection;
        }
    }
}
