/*
 * Builds a catalog of report layouts and then writes each one out as a report file.
 * BuildDefinitions fills the shared definitions list with Layer objects. Each layer holds Emitter
 * children that pick a column by id and carry display hints, or, for plots, a Tile that names an x
 * and a y column id. It then rewrites every SELECT * hint into an explicit column list through
 * AppendSelectColumns. The four generator methods read that list afterwards, so BuildDefinitions
 * has to run first. Each generator copies a page template chosen from the layer's flags and the A4
 * or letter switch, turns the layer's children into formatted headings or plot settings, and saves
 * the result under the common data folder by category and title.
 */
using Calbezo.Reporting;
using Calbezo.Reporting.Reports.Design;
using Calbezo.Reporting.Reports.TextColumnReport;
using System.Collections;

/// <summary>
/// Every member is static and they all share the private definitions list, so the catalog lives as
/// long as the process does. Instances of this class carry nothing.
/// </summary>
internal class ReportCatalog
{
    /// <summary>
    /// Appends every layout to definitions in a fixed order and never clears the list first, so a
    /// second call adds a second copy of each layout. Each block follows the same pattern: create a
    /// Layer with a table kind, title, category and flag, add it to the list, then add emitters.
    /// The order in which emitters are added becomes the left-to-right column order in the
    /// generated reports. The method ends by expanding the SQL hints, so the column lists match
    /// each layer's final Children.
    /// </summary>
    public static void BuildDefinitions()
    {
        // FHA
        Layer definition = new Layer(TableDefinition.TableKind.FunctionalHazard, "FHA Summary", "Safety Assessment", true);
        // The layer is added before its emitters. The list holds a reference to the same object,
        // so the children added afterwards still belong to the stored layer.
        definitions.Add(definition);
        // Phase15 makes every generator set RemoveBorderOnRepeatedValue on this column. The column
        // stays visible and is not sorted.
        definition.Children.Add(new Emitter(4, Emitter.EmitterPhase.Phase15, "Function"));
        // Phase7 hides this column in the report but still gives it an ascending sort. Column 17
        // therefore orders the rows without being printed.
        definition.Children.Add(new Emitter(17, Emitter.EmitterPhase.Phase7));
        definition.Children.Add(new Emitter(1, 30f, Emitter.EmitterPhase.Phase15, "Failure"));
        definition.Children.Add(new Emitter(10, 20f, "Phases"));
        definition.Children.Add(new Emitter(5, 30f, "Effect"));
        definition.Children.Add(new Emitter(7, 20f, "Classification"));
        definition.Children.Add(new Emitter(16, 20f, "Supporting Documents"));
        definition.Children.Add(new Emitter(20, 20f));

        // Begins with the same two emitters as the summary, so both layouts share the hidden sort
        // on column 17 and the repeated-value treatment of the Function column. The ID and the
        // detail columns follow.
        definition = new Layer(TableDefinition.TableKind.FunctionalHazard, "FHA Detailed", "Safety Assessment", true);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(4, Emitter.EmitterPhase.Phase15, "Function"));
        definition.Children.Add(new Emitter(17, Emitter.EmitterPhase.Phase7));
        definition.Children.Add(new Emitter(0, 10f, "ID"));
        definition.Children.Add(new Emitter(1, 30f, Emitter.EmitterPhase.Phase15, "Failure"));
        definition.Children.Add(new Emitter(9, 14f, "Phases"));
        definition.Children.Add(new Emitter(11, 14f, "Environments"));
        definition.Children.Add(new Emitter(5, 30f, "Effect"));
        definition.Children.Add(new Emitter(6, 14f, "Classification"));
        definition.Children.Add(new Emitter(13, 14f, "Detection"));
        definition.Children.Add(new Emitter(15, 14f, "Documents"));
        definition.Children.Add(new Emitter(20, 14f));
        // The four trailing columns, 27 to 30, have no phase. They are visible and unsorted, and
        // their headings come from the table's caption lookup unless the emitter carries a Tag.
        definition.Children.Add(new Emitter(27, 18f));
        definition.Children.Add(new Emitter(28, 18f));
        definition.Children.Add(new Emitter(29, 18f));
        definition.Children.Add(new Emitter(30, 18f));

        // Verification
        definition = new Layer(TableDefinition.TableKind.FunctionalHazard, "Verification", "Safety Assessment", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(4, Emitter.EmitterPhase.Phase15, "Function"));
        definition.Children.Add(new Emitter(17, Emitter.EmitterPhase.Phase7));
        definition.Children.Add(new Emitter(0, 10f, "ID"));
        definition.Children.Add(new Emitter(1, 30f, Emitter.EmitterPhase.Phase15, "Failure"));
        definition.Children.Add(new Emitter(21, 14f, "Requirement"));
        definition.Children.Add(new Emitter(18, 14f, "Verification"));
        definition.Children.Add(new Emitter(20, 14f, "Method"));
        definition.Children.Add(new Emitter(19, 14f, "Object"));
        definition.Children.Add(new Emitter(22, 14f, "Requirement Status"));
        // Column 54 is the last one, with no phase, so the generator picks its format purely from
        // the field's data type.
        definition.Children.Add(new Emitter(54, 10f, "Active"));

        // SSA
        definition = new Layer(TableDefinition.TableKind.FunctionalHazard, "SSA", "Safety Assessment", true);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(4, Emitter.EmitterPhase.Phase15, "Function"));
        definition.Children.Add(new Emitter(17, Emitter.EmitterPhase.Phase7));
        definition.Children.Add(new Emitter(0, 10f, "ID"));
        definition.Children.Add(new Emitter(1, 30f, Emitter.EmitterPhase.Phase15, "Failure"));
        definition.Children.Add(new Emitter(9, 14f, "Phases"));
        definition.Children.Add(new Emitter(11, 14f, "Environments"));
        definition.Children.Add(new Emitter(5, 30f, "Effect"));
        definition.Children.Add(new Emitter(6, 14f, "Classification"));
        definition.Children.Add(new Emitter(21, 14f, "Requirement"));
        definition.Children.Add(new Emitter(18, 14f, "Verification"));
        definition.Children.Add(new Emitter(20, 14f, "Method"));
        definition.Children.Add(new Emitter(22, 14f, "Requirement Status"));
        definition.Children.Add(new Emitter(13, 14f, "Detection"));
        definition.Children.Add(new Emitter(15, 14f, "Documents"));
        definition.Children.Add(new Emitter(27, 18f));
        definition.Children.Add(new Emitter(28, 18f));
        definition.Children.Add(new Emitter(29, 18f));

        // Standard
        definition = new Layer(TableDefinition.TableKind.Standard, "Parts List", "Prediction", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(16, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(5, 20f));
        definition.Children.Add(new Emitter(1, 30f));

        // Parameters and Parts List share the same table and the same Phase3 first column. They
        // differ only in which columns follow it.
        definition = new Layer(TableDefinition.TableKind.Standard, "Parameters", "Prediction", true);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(16, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(4, 10f));
        definition.Children.Add(new Emitter(64, 60f));

        definition = new Layer(TableDefinition.TableKind.Standard, "Pi Factors", "Prediction", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(16, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(4, 15f));
        definition.Children.Add(new Emitter(62, 60f));
        // Phase2 on a Number field takes the G4 custom format. That check comes before the
        // ApplyDefaults and scientific-format checks, so it wins over both.
        definition.Children.Add(new Emitter(43, Emitter.EmitterPhase.Phase2));
        definition.Children.Add(new Emitter(37, 8f, "N"));
        definition.Children.Add(new Emitter(42, Emitter.EmitterPhase.Phase2));

        // Failure Rates repeats the Pi Factors layout's Phase2 pair around column 37 and adds a
        // Phase2 column 48 at the end. All three are formatted G4 when they are numeric.
        definition = new Layer(TableDefinition.TableKind.Standard, "Failure Rates", "Prediction", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(16, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(18));
        definition.Children.Add(new Emitter(4, 10f));
        definition.Children.Add(new Emitter(43, Emitter.EmitterPhase.Phase2));
        definition.Children.Add(new Emitter(37, 8f, "N"));
        definition.Children.Add(new Emitter(42, Emitter.EmitterPhase.Phase2));
        definition.Children.Add(new Emitter(48, Emitter.EmitterPhase.Phase2, "Contribution (%)"));

        // Task Library reads the TaskLibrary table with column 0 as the visible ascending sort
        // key.
        definition = new Layer(TableDefinition.TableKind.TaskLibrary, "Task Library", "Prediction", true);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(3));
        definition.Children.Add(new Emitter(1, 30f));
        definition.Children.Add(new Emitter(12, 15f));
        definition.Children.Add(new Emitter(14, 10f));
        definition.Children.Add(new Emitter(13, 15f));
        definition.Children.Add(new Emitter(15, 10f));
        definition.Children.Add(new Emitter(4, 30f));

        // Column 0 sorts ascending and stays visible. Column 5 is a hidden ascending sort key
        // because of Phase7.
        definition = new Layer(TableDefinition.TableKind.TaskInstance, "Task Instances", "Prediction", true);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(5, Emitter.EmitterPhase.Phase7));
        definition.Children.Add(new Emitter(2));
        definition.Children.Add(new Emitter(3, 10f));
        definition.Children.Add(new Emitter(4, 40f));

        // Failure Models
        for (int i = 0; i < ReliabilityModel.GetModelTypeCount(); i++)
        {
            // The cast assumes ModelType values run from 0 to GetModelTypeCount() minus one with
            // no gaps. Under that assumption each index names one model type, and each type gets
            // its own layer.
            ReliabilityModel.ModelType modelType = (ReliabilityModel.ModelType)i;
            // The title embeds the upper-cased label. A label such as Rate would give the title
            // Failure Models (RATE). Every model type therefore saves to its own file in the
            // RBD-FT-ET folder.
            definition = new Layer(TableDefinition.TableKind.FailureModel,
                                   "Failure Models (" +
                                   ReliabilityModel.GetModelTypeLabel(modelType).ToUpper() + ")",
                                   "RBD-FT-ET", false);
            definitions.Add(definition);
            // Every model-type layer starts with the same three columns: column 0 as the visible
            // ascending sort key, column 14, and column 1.
            definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
            // Phase13 hides column 14 and makes the generators filter it for equality with
            // emitter.Caption. This is what can narrow each per-type table to one model type's
            // rows. The label is computed again here from the same index.
            definition.Children.Add(new Emitter(14, Emitter.EmitterPhase.Phase13, ReliabilityModel.GetModelTypeLabel((ReliabilityModel.ModelType)i), true));
            definition.Children.Add(new Emitter(1, 30f));
            // The conditions below each add parameter columns. A type that matches several of them
            // collects its columns in the order of these if statements, not grouped by type.
            // Binomial collects 17, then 20, then 86 and 87: four more columns, seven in all.
            // Weibull collects 38, 41 and 42, then 26, then 77: eight in all. A type named in none
            // of the conditions keeps only the three common columns.
            if (modelType == ReliabilityModel.ModelType.Rate ||
                modelType == ReliabilityModel.ModelType.Dormant ||
                modelType == ReliabilityModel.ModelType.Sequential ||
                modelType == ReliabilityModel.ModelType.Standby ||
                modelType == ReliabilityModel.ModelType.TimeAtRisk ||
                modelType == ReliabilityModel.ModelType.Binomial ||
                modelType == ReliabilityModel.ModelType.Poisson ||
                modelType == ReliabilityModel.ModelType.RateMttr ||
                modelType == ReliabilityModel.ModelType.RatePhased ||
                modelType == ReliabilityModel.ModelType.Iec61508 ||
                modelType == ReliabilityModel.ModelType.Iec61508Ft ||
                modelType == ReliabilityModel.ModelType.SteadyState)
            {
                // Column 17 goes to the twelve types listed above. Mttf, Lognormal, Weibull,
                // Fixed, FixedPhased and EtInitiator are among those that skip it.
                definition.Children.Add(new Emitter(17, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Mttf ||
                modelType == ReliabilityModel.ModelType.Lognormal)
            {
                // Mttf and Lognormal take column 23 where most rate-style types take 17. Lognormal
                // also gains column 93 further down.
                definition.Children.Add(new Emitter(23, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Standby)
            {
                // Only Standby adds column 35. Together with its other conditions, Standby ends
                // with 17, 35 and 20 after the common three.
                definition.Children.Add(new Emitter(35, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.TimeAtRisk)
            {
                // Only TimeAtRisk adds column 85. Its final set is 17 followed by 85.
                definition.Children.Add(new Emitter(85, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Fixed ||
                modelType == ReliabilityModel.ModelType.FixedPhased)
            {
                // Fixed and FixedPhased skip 17 and 23 and take column 29. They pick up column 32
                // further down as well.
                definition.Children.Add(new Emitter(29, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Weibull)
            {
                definition.Children.Add(new Emitter(38, 15f));
                definition.Children.Add(new Emitter(41, 15f));
                definition.Children.Add(new Emitter(42, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Rate ||
                modelType == ReliabilityModel.ModelType.Standby ||
                modelType == ReliabilityModel.ModelType.Binomial)
            {
                // Rate, Standby and Binomial add column 20. Because this test comes after the
                // Standby and TimeAtRisk blocks, Standby's 20 lands after its 35.
                definition.Children.Add(new Emitter(20, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Binomial)
            {
                // Binomial puts column 86 before the shared 87. Poisson, below, puts the same 87
                // before its own 88, so the position of 87 differs between the two tables.
                definition.Children.Add(new Emitter(86, 15f));
                definition.Children.Add(new Emitter(87, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Poisson)
            {
                definition.Children.Add(new Emitter(87, 15f));
                definition.Children.Add(new Emitter(88, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Lognormal)
            {
                // Lognormal's final set is 23 then 93 after the common three. It matches no other
                // condition.
                definition.Children.Add(new Emitter(93, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Rate ||
                modelType == ReliabilityModel.ModelType.Mttf ||
                modelType == ReliabilityModel.ModelType.SteadyState ||
                modelType == ReliabilityModel.ModelType.Iec61508 ||
                modelType == ReliabilityModel.ModelType.Iec61508Ft ||
                modelType == ReliabilityModel.ModelType.RateMttr ||
                modelType == ReliabilityModel.ModelType.RatePhased ||
                modelType == ReliabilityModel.ModelType.Weibull)
            {
                // Column 26 goes to eight types. Weibull reaches it only after its three
                // shape-related columns, so 26 comes fourth for Weibull but second for Rate.
                definition.Children.Add(new Emitter(26, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Fixed ||
                modelType == ReliabilityModel.ModelType.FixedPhased ||
                modelType == ReliabilityModel.ModelType.EtInitiator)
            {
                // EtInitiator appears in this condition only, so its table ends up with just the
                // common three columns plus 32.
                definition.Children.Add(new Emitter(32, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Dormant ||
                modelType == ReliabilityModel.ModelType.Sequential ||
                modelType == ReliabilityModel.ModelType.Weibull ||
                modelType == ReliabilityModel.ModelType.Iec61508 ||
                modelType == ReliabilityModel.ModelType.Iec61508Ft)
            {
                // Column 77 is shared by five types. For Iec61508 it is followed by the
                // four-column block below, and for Sequential by its four columns.
                definition.Children.Add(new Emitter(77, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Iec61508)
            {
                // Only Iec61508 gets these four columns, not Iec61508Ft. They print in the order
                // written, 43, 45, 44, 89, not in numeric order.
                definition.Children.Add(new Emitter(43, 15f));
                definition.Children.Add(new Emitter(45, 15f));
                definition.Children.Add(new Emitter(44, 15f));
                definition.Children.Add(new Emitter(89, 15f));
            }
            if (modelType == ReliabilityModel.ModelType.Sequential)
            {
                // Sequential ends with 78, 79 and 80 and then column 2. That gives it 17, 77, 78,
                // 79, 80 and 2 after the common three.
                definition.Children.Add(new Emitter(78, 15f));
                definition.Children.Add(new Emitter(79, 15f));
                definition.Children.Add(new Emitter(80, 15f));
                definition.Children.Add(new Emitter(2, 15f));
            }
        }

        // Markov
        definition = new Layer(TableDefinition.TableKind.MarkovModel, "Markov Models", "Markov", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(1, 30f));
        definition.Children.Add(new Emitter(33, 10f));
        definition.Children.Add(new Emitter(15, 10f));
        definition.Children.Add(new Emitter(28, 15f));
        definition.Children.Add(new Emitter(19, 15f));

        definition = new Layer(TableDefinition.TableKind.MarkovProfile, "Markov Time Profiles", "Markov", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
        // Phase5 gives column 2 an ascending sort. If the field is a Number, it also gets the G4
        // format, the same as Phase2 and Phase6.
        definition.Children.Add(new Emitter(2, Emitter.EmitterPhase.Phase5));
        definition.Children.Add(new Emitter(3));
        definition.Children.Add(new Emitter(7));
        definition.Children.Add(new Emitter(5));

        // Weibull Sets
        definition = new Layer(TableDefinition.TableKind.WeibullSet, "Weibull Sets", "Weibull", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(1, 30f));
        definition.Children.Add(new Emitter(11, 15f));
        definition.Children.Add(new Emitter(12, 15f));
        definition.Children.Add(new Emitter(13, 15f));

        // Weibull Set Items reads the ItemColumns table, so its column ids are resolved against
        // that table, not against WeibullSet.
        definition = new Layer(TableDefinition.TableKind.ItemColumns, "Weibull Set Items", "Weibull", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(2, 30f));
        definition.Children.Add(new Emitter(3, 15f));
        definition.Children.Add(new Emitter(4, 15f));
        definition.Children.Add(new Emitter(5, 15f));
        definition.Children.Add(new Emitter(8, 15f));
        definition.Children.Add(new Emitter(9, 15f));

        // Reliability Growth
        definition = new Layer(TableDefinition.TableKind.GrowthSet, "Growth Sets", "Reliability Growth", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(1, 30f));
        definition.Children.Add(new Emitter(23));
        definition.Children.Add(new Emitter(11, 15f));
        definition.Children.Add(new Emitter(12, 15f));
        definition.Children.Add(new Emitter(13, 15f));

        definition = new Layer(TableDefinition.TableKind.GrowthSetItems, "Growth Set Items", "Reliability Growth", false);
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(2, 30f));
        definition.Children.Add(new Emitter(4, 15f));
        definition.Children.Add(new Emitter(5, 15f));

        // The layout groups rows by two hidden keys instead of a visible sort column.
        definition = new Layer(TableDefinition.TableKind.AllocationBlock, "Allocation Blocks", "Reliability Allocation", false);
        definitions.Add(definition);
        // Phase8 hides column 31, sorts it ascending and sets PageBreakOnChangedValue. Each new
        // value of column 31 therefore starts a new page.
        definition.Children.Add(new Emitter(31, Emitter.EmitterPhase.Phase8));
        // Phase7 makes column 32 a second hidden ascending sort key inside each page group.
        definition.Children.Add(new Emitter(32, Emitter.EmitterPhase.Phase7));
        definition.Children.Add(new Emitter(0));
        definition.Children.Add(new Emitter(1, 30f));
        definition.Children.Add(new Emitter(27, 15f));
        definition.Children.Add(new Emitter(28, 15f));
        definition.Children.Add(new Emitter(29, 15f));
        definition.Children.Add(new Emitter(30, 15f));

        // CCF
        for (int j = 0; j < ComponentSpec.GetLevelCount(); j++)
        {
            // The cast assumes ItemKind values run from 0 to GetLevelCount() minus one with no
            // gaps, one layer per kind.
            ComponentSpec.ItemKind kind = (ComponentSpec.ItemKind)j;
            // Unlike the model-type titles, the kind name is not upper-cased here. The title reads
            // CCF Models followed by the kind name in parentheses.
            definition = new Layer(TableDefinition.TableKind.CCFModel,
                                   "CCF Models (" + ComponentSpec.GetKindName(kind) + ")",
                                   "RBD-FT-ET", false);
            definitions.Add(definition);
            definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3));
            // Phase13 hides column 3 and filters it for equality with emitter.Caption, the same
            // mechanism the failure-model tables use on column 14.
            definition.Children.Add(new Emitter(3, Emitter.EmitterPhase.Phase13, ComponentSpec.GetKindName(kind), true));
            definition.Children.Add(new Emitter(1, 40f));
            // An else-if chain, so at most one branch adds columns. Beta and Mgl both start with
            // column 4, and Mgl adds 5 and 6 after it. Kinds outside these four keep only columns
            // 0, 3 and 1.
            if (kind == ComponentSpec.ItemKind.Beta)
            {
                definition.Children.Add(new Emitter(4, 15f));
            }
            else if (kind == ComponentSpec.ItemKind.Alpha)
            {
                definition.Children.Add(new Emitter(7, 15f));
                definition.Children.Add(new Emitter(8, 15f));
                definition.Children.Add(new Emitter(9, 15f));
                definition.Children.Add(new Emitter(10, 15f));
            }
            else if (kind == ComponentSpec.ItemKind.Mgl)
            {
                definition.Children.Add(new Emitter(4, 15f));
                definition.Children.Add(new Emitter(5, 15f));
                definition.Children.Add(new Emitter(6, 15f));
            }
            else if (kind == ComponentSpec.ItemKind.BetaBfr)
            {
                definition.Children.Add(new Emitter(11, 15f));
                definition.Children.Add(new Emitter(12, 15f));
                definition.Children.Add(new Emitter(13, 15f));
            }
        }

        // Importance
        // RBD Block
        definition = new Layer(TableDefinition.TableKind.ImportanceBlock, "Importance (Block)", "RBD-FT-ET", true);
        // When Note is non-empty, the generators use it as the page header text instead of the
        // title. The whole string, including the braced TableValue expression, goes into the
        // header. Title still sets the summary title and the file name.
        definition.Note = "Importance Values for Block {TableValue(RBDFTETProjectResults)(ImportanceBlock)}";
        definitions.Add(definition);
        // Column 3 has no phase and no width value. It is simply the first visible column.
        definition.Children.Add(new Emitter(3));
        definition.Children.Add(new Emitter(4, 30f));
        // Phase6 sorts column 5 descending and formats it G4 if it is numeric, so the largest
        // value in column 5 is listed first.
        definition.Children.Add(new Emitter(5, 15f, Emitter.EmitterPhase.Phase6));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(7, 15f));
        definition.Children.Add(new Emitter(8, 15f));
        definition.Children.Add(new Emitter(11, 15f));
        definition.Children.Add(new Emitter(12, 15f));

        // Gate
        definition = new Layer(TableDefinition.TableKind.ImportanceEvent_Gate, "Importance (Gate Event)", "RBD-FT-ET", true);
        definition.Note = "Event Importance Values for Gate {TableValue(RBDFTETProjectResults)(EventImportanceGate)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(3));
        definition.Children.Add(new Emitter(4, 30f));
        definition.Children.Add(new Emitter(5, 15f, Emitter.EmitterPhase.Phase6));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(7, 15f));
        definition.Children.Add(new Emitter(8, 15f));
        definition.Children.Add(new Emitter(11, 15f));
        definition.Children.Add(new Emitter(12, 15f));

        // Consequence
        definition = new Layer(TableDefinition.TableKind.ImportanceEvent_Cons, "Importance (Consequence Event)", "RBD-FT-ET", true);
        definition.Note = "Event Importance Values for Consequence {TableValue(RBDFTETProjectResults)(EventImportanceCons)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(3));
        definition.Children.Add(new Emitter(4, 30f));
        definition.Children.Add(new Emitter(5, 15f, Emitter.EmitterPhase.Phase6));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(11, 15f));
        definition.Children.Add(new Emitter(12, 15f));

        // Gate
        definition = new Layer(TableDefinition.TableKind.ImportanceGroup_Gate, "Importance (Gate Group)", "RBD-FT-ET", true);
        definition.Note = "Group Importance Values for Gate {TableValue(RBDFTETProjectResults)(GroupImportanceGate)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(2));
        definition.Children.Add(new Emitter(3, 15f, Emitter.EmitterPhase.Phase6));
        definition.Children.Add(new Emitter(4, 15f));
        definition.Children.Add(new Emitter(5, 15f));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(9, 15f));
        definition.Children.Add(new Emitter(10, 15f));

        // Consequence
        definition = new Layer(TableDefinition.TableKind.ImportanceGroup_Cons, "Importance (Consequence Group)", "RBD-FT-ET", true);
        definition.Note = "Group Importance Values for Consequence {TableValue(RBDFTETProjectResults)(GroupImportanceCons)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(2));
        definition.Children.Add(new Emitter(3, 15f, Emitter.EmitterPhase.Phase6));
        definition.Children.Add(new Emitter(4, 15f));
        definition.Children.Add(new Emitter(9, 15f));
        definition.Children.Add(new Emitter(10, 15f));

        // Risk
        definition = new Layer(TableDefinition.TableKind.ImportanceEvent_Risk, "Importance (Risk Event)", "RBD-FT-ET", true);
        definition.Note = "Event Importance Values for Risk Category {TableValue(RBDFTETProjectResults)(EventImportanceRiskCatDesc)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(3));
        definition.Children.Add(new Emitter(4, 30f));
        definition.Children.Add(new Emitter(5, 15f, Emitter.EmitterPhase.Phase6));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(11, 15f));
        definition.Children.Add(new Emitter(12, 15f));

        // Risk
        definition = new Layer(TableDefinition.TableKind.ImportanceGroup_Risk, "Importance (Risk Group)", "RBD-FT-ET", true);
        definition.Note = "Group Importance Values for Risk Category {TableValue(RBDFTETProjectResults)(GroupImportanceRiskCatDesc)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(2));
        definition.Children.Add(new Emitter(3, 15f, Emitter.EmitterPhase.Phase6));
        definition.Children.Add(new Emitter(4, 15f));
        definition.Children.Add(new Emitter(9, 15f));
        definition.Children.Add(new Emitter(10, 15f));

        // Confidence Correlation
        definition = new Layer(TableDefinition.TableKind.Correlation, "Confidence Correlation (Gate)", "RBD-FT-ET", false);
        definition.Note = "Confidence Correlation Values for Gate {TableValue(RBDFTETProjectOptions)(CorrelationGate)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(1));
        definition.Children.Add(new Emitter(2, 30f));
        definition.Children.Add(new Emitter(3, 15f, Emitter.EmitterPhase.Phase4));
        definition.Children.Add(new Emitter(4, 15f));
        definition.Children.Add(new Emitter(5, 15f));

        // Only columns 1, 2 and 6 appear. Column 6 is the descending key for the consequence
        // variant.
        definition = new Layer(TableDefinition.TableKind.Correlation, "Confidence Correlation (Consequence)", "RBD-FT-ET", false);
        definition.Note = "Confidence Correlation Values for Consequence {TableValue(RBDFTETProjectOptions)(CorrelationConsequence)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(1));
        definition.Children.Add(new Emitter(2, 30f));
        definition.Children.Add(new Emitter(6, 15f, Emitter.EmitterPhase.Phase4));

        // Column 7 is the descending key for the risk-category variant.
        definition = new Layer(TableDefinition.TableKind.Correlation, "Confidence Correlation (Risk)", "RBD-FT-ET", false);
        definition.Note = "Confidence Correlation Values for Risk Category {TableValue(RBDFTETProjectOptions)(CorrelationRiskCategoryDesc)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(1));
        definition.Children.Add(new Emitter(2, 30f));
        definition.Children.Add(new Emitter(7, 15f, Emitter.EmitterPhase.Phase4));

        // Time Profiles
        // RBD Block
        definition = new Layer(TableDefinition.TableKind.Profile_RBD, "RBD Time Profile", "RBD-FT-ET", true);
        // The hint is a join query. It puts this layer on the custom-query generators' path
        // instead of the standard one. AppendSelectColumns later replaces SELECT * with the
        // emitter columns, written as [table].[field] using the table found for each emitter's
        // Kind. Every emitter's Kind therefore has to name a table in this FROM or JOIN.
        definition.Hint = "SELECT * FROM [RBDPseudoGateProfiles] LEFT JOIN [RBDPseudoGates] " +
                          "ON [RBDPseudoGateProfiles].[PseudoGate] = [RBDPseudoGates].ID";
        definitions.Add(definition);
        // The block identifier comes from the RBDPseudoGate side of the join and is the visible
        // ascending sort key. Active is false, so it gets no alias.
        definition.Children.Add(new Emitter(4, Emitter.EmitterPhase.Phase3, "Block ID", TableDefinition.TableKind.RBDPseudoGate, false));
        // Phase5 sorts column 2 of the profile table ascending and formats it G4 if it is numeric.
        definition.Children.Add(new Emitter(2, Emitter.EmitterPhase.Phase5, TableDefinition.TableKind.Profile_RBD, false));
        // Active is true on columns 3 to 5. AppendSelectColumns therefore aliases each one as the
        // table name followed by the field name.
        definition.Children.Add(new Emitter(3, TableDefinition.TableKind.Profile_RBD, true));
        definition.Children.Add(new Emitter(4, TableDefinition.TableKind.Profile_RBD, true));
        definition.Children.Add(new Emitter(5, TableDefinition.TableKind.Profile_RBD, true));

        // FT Gate
        definition = new Layer(TableDefinition.TableKind.Profile_FT, "FT Time Profile", "RBD-FT-ET", true);
        // The WHERE clause survives the later rewrite because only the literal text SELECT * is
        // replaced, so the profile rows stay limited to pseudo gates whose origin type is Gate.
        definition.Hint = "SELECT * FROM [FTETPseudoGateProfiles] LEFT JOIN [FTETPseudoGates] " +
                          "ON [FTETPseudoGateProfiles].[PseudoGate] = [FTETPseudoGates].ID " +
                          "WHERE FTETPseudoGates.OriginObjectType = 'Gate'";
        definitions.Add(definition);
        // Column 74 of the PseudoGate table is the visible ascending key for the FT profile.
        definition.Children.Add(new Emitter(74, Emitter.EmitterPhase.Phase3, "Gate ID", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(2, Emitter.EmitterPhase.Phase5, TableDefinition.TableKind.Profile_FT, false));
        definition.Children.Add(new Emitter(3, TableDefinition.TableKind.Profile_FT, true));
        definition.Children.Add(new Emitter(4, TableDefinition.TableKind.Profile_FT, true));
        definition.Children.Add(new Emitter(5, TableDefinition.TableKind.Profile_FT, true));

        // Event Data
        definition = new Layer(TableDefinition.TableKind.Event, "Event Data", "RBD-FT-ET", true);
        // This join pairs each primary event with its failure model. Columns from both tables
        // appear below.
        definition.Hint = "SELECT * FROM [PrimaryEvents] LEFT JOIN [FailureModels] " +
                          "ON [PrimaryEvents].[FailureModel] = [FailureModels].ID";
        definitions.Add(definition);
        // Columns with id 0 and 14 are taken from both sides of the join with Active true. Each is
        // aliased as table name plus field name, which keeps the two sets apart even if the tables
        // share field names.
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3, "Event", TableDefinition.TableKind.Event, true));
        definition.Children.Add(new Emitter(1, 30f, TableDefinition.TableKind.Event, true));
        definition.Children.Add(new Emitter(13, 15f, TableDefinition.TableKind.Event, false));
        definition.Children.Add(new Emitter(0, "Failure model", TableDefinition.TableKind.FailureModel, true));
        definition.Children.Add(new Emitter(14, 15f, TableDefinition.TableKind.FailureModel, true));
        // Columns 94 and 95 come from the failure-model side and are not aliased. Their names in
        // the result are the bare field names.
        definition.Children.Add(new Emitter(94, 15f, "Unavailability", TableDefinition.TableKind.FailureModel, false));
        definition.Children.Add(new Emitter(95, 15f, "Frequency", TableDefinition.TableKind.FailureModel, false));

        // Block
        definition = new Layer(TableDefinition.TableKind.Block, "Block Data", "RBD-FT-ET", true);
        // The same pattern as Event Data, with RBD blocks in place of primary events and the same
        // four failure-model columns at the end.
        definition.Hint = "SELECT * FROM [RBDBlocks] LEFT JOIN [FailureModels] " +
                          "ON [RBDBlocks].[FailureModel] = [FailureModels].ID";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3, "Block", TableDefinition.TableKind.Block, true));
        definition.Children.Add(new Emitter(1, 30f, TableDefinition.TableKind.Block, true));
        definition.Children.Add(new Emitter(21, 15f, TableDefinition.TableKind.Block, false));
        definition.Children.Add(new Emitter(0, "Failure model", TableDefinition.TableKind.FailureModel, true));
        definition.Children.Add(new Emitter(14, 15f, TableDefinition.TableKind.FailureModel, true));
        definition.Children.Add(new Emitter(94, 15f, "Unavailability", TableDefinition.TableKind.FailureModel, false));
        definition.Children.Add(new Emitter(95, 15f, "Frequency", TableDefinition.TableKind.FailureModel, false));

        // Cut Sets
        definition = new Layer(TableDefinition.TableKind.RBDCut_Block, "Cut Sets (Block)", "RBD-FT-ET", false);
        // The cut-set layouts come in pairs on the same table kind with the same Note. Each
        // Descriptions variant swaps column 3 for column 4 and keeps everything else.
        definition.Note = "Cut Sets for Block {TableValue(RBDFTETProjectOptions)(RBDResultsBlockIndex)}";
        definitions.Add(definition);
        // Phase3 gives column 2 a visible ascending sort.
        definition.Children.Add(new Emitter(2, 10f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(3, 50f));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(7, 15f));

        definition = new Layer(TableDefinition.TableKind.RBDCut_Block, "Cut Sets Descriptions (Block)", "RBD-FT-ET", false);
        definition.Note = "Cut Sets for Block {TableValue(RBDFTETProjectOptions)(RBDResultsBlockIndex)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(2, 10f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(4, 50f));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(7, 15f));

        definition = new Layer(TableDefinition.TableKind.FTCut_Gate, "Cut Sets (Gate)", "RBD-FT-ET", false);
        definition.Note = "Cut Sets for Gate {TableValue(RBDFTETProjectOptions)(FTETResultsGateIndex)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(2, 10f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(3, 50f));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(7, 15f));

        definition = new Layer(TableDefinition.TableKind.FTCut_Gate, "Cut Sets Descriptions (Gate)", "RBD-FT-ET", false);
        definition.Note = "Cut Sets for Gate {TableValue(RBDFTETProjectOptions)(FTETResultsGateIndex)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(2, 10f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(4, 50f));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(7, 15f));

        // The consequence cut-set pair drops column 6 and keeps 7.
        definition = new Layer(TableDefinition.TableKind.Cut_Cons, "Cut Sets (Consequence)", "RBD-FT-ET", true);
        definition.Note = "Cut Sets for Consequence {TableValue(RBDFTETProjectOptions)(FTETResultsConsIndex)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(2, 10f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(3, 50f));
        definition.Children.Add(new Emitter(7, 15f));

        definition = new Layer(TableDefinition.TableKind.Cut_Cons, "Cut Sets Descriptions (Consequence)", "RBD-FT-ET", true);
        definition.Note = "Cut Sets for Consequence {TableValue(RBDFTETProjectOptions)(FTETResultsConsIndex)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(2, 10f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(4, 50f));
        definition.Children.Add(new Emitter(7, 15f));

        definition = new Layer(TableDefinition.TableKind.Cut_Risk, "Cut Sets (Risk)", "RBD-FT-ET", true);
        definition.Note = "Cut Sets for Risk Category {TableValue(RBDFTETProjectOptions)(FTETResultsRiskCategoryDesc)}";
        definitions.Add(definition);
        // Both column 10 and column 2 carry Phase3, so each heading gets an ascending sort. Column
        // 10 comes first in the layout.
        definition.Children.Add(new Emitter(10, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(2, 10f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(3, 50f));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(12, 25f));

        definition = new Layer(TableDefinition.TableKind.Cut_Risk, "Cut Sets Descriptions (Risk)", "RBD-FT-ET", true);
        definition.Note = "Cut Sets for Risk Category {TableValue(RBDFTETProjectOptions)(FTETResultsRiskCategoryDesc)}";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(10, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(2, 10f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(4, 50f));
        definition.Children.Add(new Emitter(6, 15f));
        definition.Children.Add(new Emitter(12, 25f));

        // ET
        definition = new Layer(TableDefinition.TableKind.EventTrees, "Event Trees", "RBD-FT-ET", true);
        definitions.Add(definition);
        // Columns 2 and 3 both sort ascending. Phase2 on column 5 gives G4 formatting if the field
        // is numeric.
        definition.Children.Add(new Emitter(2, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(3, 40f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(4, 10f));
        definition.Children.Add(new Emitter(5, 15f, Emitter.EmitterPhase.Phase2));
        // Every emitter in the trailing pair passes a string argument and has no phase.
        definition.Children.Add(new Emitter(8, 25f, "Transfers in"));
        definition.Children.Add(new Emitter(9, 25f, "Transfers out"));

        // Consequence
        // Summary
        definition = new Layer(TableDefinition.TableKind.Consequence, "Consequence Summary Results", "RBD-FT-ET", true);
        // All three consequence layouts share this join from Consequences to their results pseudo
        // gate. Only the first two columns come from the Consequence table, and only the first is
        // aliased.
        definition.Hint = "SELECT * FROM [Consequences] LEFT JOIN [FTETPseudoGates] " +
                          "ON [Consequences].[RESULTSPSEUDOGATEID] = [FTETPseudoGates].ID";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3, TableDefinition.TableKind.Consequence, true));
        definition.Children.Add(new Emitter(1, 30f, TableDefinition.TableKind.Consequence, false));
        // The result columns are taken from the PseudoGate side without aliases, so they appear
        // under their bare field names.
        definition.Children.Add(new Emitter(13, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(69, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(70, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(26, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(73, 15f, TableDefinition.TableKind.PseudoGate, false));

        // Confidence
        definition = new Layer(TableDefinition.TableKind.Consequence, "Consequence Confidence Results", "RBD-FT-ET", true);
        // Same join and leading columns as the summary layout. The remaining columns are the
        // confidence values with explicit text arguments.
        definition.Hint = "SELECT * FROM [Consequences] LEFT JOIN [FTETPseudoGates] " +
                          "ON [Consequences].[RESULTSPSEUDOGATEID] = [FTETPseudoGates].ID";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3, TableDefinition.TableKind.Consequence, true));
        definition.Children.Add(new Emitter(1, 30f, TableDefinition.TableKind.Consequence, false));
        definition.Children.Add(new Emitter(36, 15f, "Mean frequency", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(63, 15f, "90% upper bound for frequency", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(64, 15f, "95% upper bound for frequency", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(65, 15f, "99% upper bound for frequency", TableDefinition.TableKind.PseudoGate, false));

        // Sensitivity
        definition = new Layer(TableDefinition.TableKind.Consequence, "Consequence Sensitivity Results", "RBD-FT-ET", true);
        // Same join again. The name column has 35 as its float argument here where the two other
        // consequence layouts have 30.
        definition.Hint = "SELECT * FROM [Consequences] LEFT JOIN [FTETPseudoGates] " +
                          "ON [Consequences].[RESULTSPSEUDOGATEID] = [FTETPseudoGates].ID";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3, TableDefinition.TableKind.Consequence, true));
        definition.Children.Add(new Emitter(1, 35f, TableDefinition.TableKind.Consequence, false));
        definition.Children.Add(new Emitter(13, 15f, "Point frequency", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(35, 15f, "Lower bound frequency", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(34, 15f, "Upper bound frequency", TableDefinition.TableKind.PseudoGate, false));

        // Gate
        // Summary
        definition = new Layer(TableDefinition.TableKind.Gate, "Gate Summary Results", "RBD-FT-ET", true);
        // The gate layouts repeat the consequence pattern: one join from Gates to the results
        // pseudo gate, shared by the summary, confidence and sensitivity variants.
        definition.Hint = "SELECT * FROM [Gates] LEFT JOIN [FTETPseudoGates] " +
                          "ON [Gates].[RESULTSPSEUDOGATEID] = [FTETPseudoGates].ID";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3, TableDefinition.TableKind.Gate, true));
        definition.Children.Add(new Emitter(1, 30f, TableDefinition.TableKind.Gate, false));
        definition.Children.Add(new Emitter(12, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(13, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(14, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(15, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(18, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(23, 15f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(25, 15f, TableDefinition.TableKind.PseudoGate, false));
        // Column 73 has 10 as its float argument and column 29 has 20. The rest of the result
        // columns have 15.
        definition.Children.Add(new Emitter(73, 10f, TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(29, 20f, TableDefinition.TableKind.PseudoGate, false));

        // Confidence
        definition = new Layer(TableDefinition.TableKind.Gate, "Gate Confidence Results", "RBD-FT-ET", true);
        // The confidence variant pairs each mean with an upper-bound column, using explicit text
        // arguments.
        definition.Hint = "SELECT * FROM [Gates] LEFT JOIN [FTETPseudoGates] " +
                          "ON [Gates].[RESULTSPSEUDOGATEID] = [FTETPseudoGates].ID";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3, TableDefinition.TableKind.Gate, true));
        definition.Children.Add(new Emitter(1, 30f, TableDefinition.TableKind.Gate, false));
        definition.Children.Add(new Emitter(32, 15f, "Mean unavailability", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(61, 15f, "95% upper bound for unavailability", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(36, 15f, "Mean frequency", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(64, 15f, "95% upper bound for frequency", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(40, 15f, "Mean ZENDELOR", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(67, 15f, "95% upper bound for ZENDELOR", TableDefinition.TableKind.PseudoGate, false));

        // Sensitivity
        definition = new Layer(TableDefinition.TableKind.Gate, "Gate Sensitivity Results", "RBD-FT-ET", true);
        // The sensitivity variant lists each quantity as a lower-bound and upper-bound pair. The
        // lower bound comes first even though its column id is the higher one.
        definition.Hint = "SELECT * FROM [Gates] LEFT JOIN [FTETPseudoGates] " +
                          "ON [Gates].[RESULTSPSEUDOGATEID] = [FTETPseudoGates].ID";
        definitions.Add(definition);
        definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase3, TableDefinition.TableKind.Gate, true));
        definition.Children.Add(new Emitter(1, 30f, TableDefinition.TableKind.Gate, false));
        definition.Children.Add(new Emitter(31, 15f, "Lower bound unavailability", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(30, 15f, "Upper bound unavailability", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(35, 15f, "Lower bound frequency", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(34, 15f, "Upper bound frequency", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(39, 15f, "Lower bound ZENDELOR", TableDefinition.TableKind.PseudoGate, false));
        definition.Children.Add(new Emitter(38, 15f, "Upper bound ZENDELOR", TableDefinition.TableKind.PseudoGate, false));

        // FMECA
        definition = new Layer(TableDefinition.TableKind.FailureMode, "End Effects", "FMECA (Full)", true);
        definitions.Add(definition);
        // Phase7 makes column 41 a hidden ascending sort key. Column 5 is then hidden by Phase13
        // and filtered against its emitter's Caption.
        definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7));
        definition.Children.Add(new Emitter(5, Emitter.EmitterPhase.Phase13, ""));
        definition.Children.Add(new Emitter(0));
        // Column 1 is the visible ascending sort key after the two hidden ones.
        definition.Children.Add(new Emitter(1, 30f, Emitter.EmitterPhase.Phase3));
        definition.Children.Add(new Emitter(132));
        definition.Children.Add(new Emitter(14, 15f));
        definition.Children.Add(new Emitter(133, 30f));
        definition.Children.Add(new Emitter(129, 30f));
        definition.Children.Add(new Emitter(130, 30f));

        // FMEA
        // For 2 tables: FMECA and partial
        for (int k = 0; k < 2; k++)
        {
            // k is 0 for the full set and 1 for the partial set. Both passes build the same
            // layouts, so the category and the title suffix are the only things that keep their
            // files apart.
            string category = "FMECA (Full)";
            if (k == 1)
            {
                category = "FMECA (Partial)";
            }

            // An empty suffix on the first pass keeps the full titles unchanged, for example FMEA,
            // while the second pass gives FMEA (Partial).
            string suffix = "";
            if (k == 1)
            {
                suffix = " (Partial)";
            }

            // Every layout in this loop except the IEC component summary uses this
            // FMModes-to-FMBlocks join. Emitters therefore pick either the FailureMode or the
            // FMBlock table through their Kind.
            definition = new Layer(TableDefinition.TableKind.FailureMode, "FMEA" + suffix, category, true);
            definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                              "ON [FMModes].[Parent] = [FMBlocks].ID";
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                // Only in the partial pass, a hidden Phase10 column 45 from FMBlock is added
                // first. The generators filter it as EqualTo True, so only rows where that column
                // reads True reach the partial reports.
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            // Columns 12 and 41 are hidden ascending keys through Phase7. Column 44 uses Phase8,
            // which adds a page break whenever its value changes.
            definition.Children.Add(new Emitter(12, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(44, Emitter.EmitterPhase.Phase8, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            // Only the failure-mode id and other failure-mode columns are aliased. The FMBlock
            // columns 120 and 10 keep their bare field names.
            definition.Children.Add(new Emitter(0, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(120, "Desc, part, ref, LCN", TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(10, TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(1, "Failure mode", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(6, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(63, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(43, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(123, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(127, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(64, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(65, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(132, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(66, TableDefinition.TableKind.FailureMode, true));

            // Same join and leading keys as FMEA. IsLocked sets the column-heading band height to
            // 0.45. The lock has no effect on which template is chosen.
            definition = new Layer(TableDefinition.TableKind.FailureMode, "Maintainability Information" + suffix, category, true);
            definition.IsLocked = true;
            definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                              "ON [FMModes].[Parent] = [FMBlocks].ID";
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            definition.Children.Add(new Emitter(12, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(44, Emitter.EmitterPhase.Phase8, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(0, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(120, "Desc, part, ref, LCN", TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(10, TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(1, "Failure mode", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(6, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(43, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(123, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(127, TableDefinition.TableKind.FailureMode, false));
            // This layout drops column 63 and places 132 before 64. It adds 67, which the FMEA
            // layout does not have.
            definition.Children.Add(new Emitter(132, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(64, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(67, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(66, TableDefinition.TableKind.FailureMode, true));

            // The criticality layout adds failure-rate and criticality columns from both joined
            // tables. Those from FMBlock, 18 and 122, are not aliased except for 122.
            definition = new Layer(TableDefinition.TableKind.FailureMode, "Criticality Analysis" + suffix, category, true);
            definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                              "ON [FMModes].[Parent] = [FMBlocks].ID";
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            definition.Children.Add(new Emitter(12, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(44, Emitter.EmitterPhase.Phase8, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(0, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(120, "Desc, part, ref, LCN", TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(10, TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(1, "Failure mode", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(6, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(63, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(132, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(8, TableDefinition.TableKind.FailureMode, false));
            // Phase2 gives column 7 the G4 format if it is numeric. It adds no sort and does not
            // hide the column.
            definition.Children.Add(new Emitter(7, Emitter.EmitterPhase.Phase2, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(14, "Mode failure rate", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(18, TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(133, "Mode criticality", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(122, "Block criticality", TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(66, TableDefinition.TableKind.FailureMode, true));

            // This layout has no sort-key trio. It relies on a hidden True filter and a descending
            // sort instead.
            definition = new Layer(TableDefinition.TableKind.FailureMode, "Component Risk Contribution" + suffix, category, true);
            definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                              "ON [FMModes].[Parent] = [FMBlocks].ID";
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            // Phase10 on column 23 hides it and filters for True in both passes. The partial pass
            // stacks its own column 45 filter in front.
            definition.Children.Add(new Emitter(23, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(0, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(1, 30f, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(6, 30f, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(132, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(133, TableDefinition.TableKind.FailureMode, true));
            // Phase6 sorts column 13 descending and formats it G4, so the largest value is listed
            // first.
            definition.Children.Add(new Emitter(13, Emitter.EmitterPhase.Phase6, TableDefinition.TableKind.FailureMode, true));

            // IEC61508 Diagnostic Coverage FMEA
            definition = new Layer(TableDefinition.TableKind.FailureMode, "IEC61508 Diagnostic Coverage FMEA" + suffix, category, true);
            definition.IsLocked = true;
            definition.IsExpanded = true;
            definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                              "ON [FMModes].[Parent] = [FMBlocks].ID";
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            definition.Children.Add(new Emitter(12, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            // Column 44 uses Phase7 here rather than Phase8. It is still a hidden ascending key,
            // but this layout gets no page breaks on it.
            definition.Children.Add(new Emitter(44, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            // The same hidden True filter on column 23 that the risk contribution layout uses.
            definition.Children.Add(new Emitter(23, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, false));
            // Phase15 on the name, number and type columns sets RemoveBorderOnRepeatedValue on
            // each. They take the 15, 10 and default widths set in their emitters.
            definition.Children.Add(new Emitter(0, 15f, Emitter.EmitterPhase.Phase15, "Name", TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(11, 10f, Emitter.EmitterPhase.Phase15, "No", TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(6, Emitter.EmitterPhase.Phase15, "Type", TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(1, 30f, "Failure mode", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(127, 25f, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(21, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(22, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(23, TableDefinition.TableKind.FailureMode, false));
            // The six Phase2 columns all get the G4 format when they are numeric.
            definition.Children.Add(new Emitter(48, Emitter.EmitterPhase.Phase2, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(51, Emitter.EmitterPhase.Phase2, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(52, Emitter.EmitterPhase.Phase2, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(50, Emitter.EmitterPhase.Phase2, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(46, Emitter.EmitterPhase.Phase2, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(49, Emitter.EmitterPhase.Phase2, TableDefinition.TableKind.FailureMode, true));

            // IEC61508 Diagnostic Coverage Component Summary
            definition = new Layer(TableDefinition.TableKind.FMBlock, "IEC61508 Diagnostic Coverage Component Summary" + suffix, category, true);
            definition.IsLocked = true;
            definition.IsSelected = true;
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                // In the partial pass this filter column is looked up in the layer's own FMBlock
                // table, because the standard generator ignores emitter Kind.
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            definition.Children.Add(new Emitter(5, Emitter.EmitterPhase.Phase7));
            definition.Children.Add(new Emitter(23, Emitter.EmitterPhase.Phase10));
            // Phase16 gives column 0 both an ascending sort and RemoveBorderOnRepeatedValue. The
            // next two columns only remove borders.
            definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase16, "Name"));
            definition.Children.Add(new Emitter(11, Emitter.EmitterPhase.Phase15, "No"));
            definition.Children.Add(new Emitter(6, Emitter.EmitterPhase.Phase15, "Type"));
            // Columns 25 to 32 use Phase2, so each is formatted G4 if it is numeric.
            definition.Children.Add(new Emitter(27, Emitter.EmitterPhase.Phase2));
            definition.Children.Add(new Emitter(30, Emitter.EmitterPhase.Phase2));
            definition.Children.Add(new Emitter(31, Emitter.EmitterPhase.Phase2));
            definition.Children.Add(new Emitter(29, Emitter.EmitterPhase.Phase2));
            definition.Children.Add(new Emitter(25, Emitter.EmitterPhase.Phase2));
            definition.Children.Add(new Emitter(28, Emitter.EmitterPhase.Phase2));
            definition.Children.Add(new Emitter(32, Emitter.EmitterPhase.Phase2));

            // GJB FMEA Table
            definition = new Layer(TableDefinition.TableKind.FailureMode, "GJB FMEA Table" + suffix, category, true);
            // IsHidden is checked first in the template chain, so every GJB layout uses the
            // gjbLandscape template whatever its other flags are. The title contains GJB, so the
            // generators switch the model to Gjb1391 labels before looking up captions.
            definition.IsLocked = true;
            // The Note becomes the page header text in place of the title.
            definition.Note = "Failure Mode and Effects Analysis Table";
            definition.IsHidden = true;
            definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                              "ON [FMModes].[Parent] = [FMBlocks].ID";
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            definition.Children.Add(new Emitter(12, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(44, Emitter.EmitterPhase.Phase8, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            // Column 0 from FMBlock is visible with repeated-value border removal. It is followed
            // by 46 and 10 treated the same way.
            definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase15, "No", TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(46, Emitter.EmitterPhase.Phase15, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(10, Emitter.EmitterPhase.Phase15, "Functions", TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(1, "Failure modes", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(6, "Failure causes", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(64, "Mission phases op. modes", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(63, "Local effect", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(43, "Higher effect", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(127, "End effect", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(65, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(66, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(132, TableDefinition.TableKind.FailureMode, true));
            // Column 70 closes every GJB layout.
            definition.Children.Add(new Emitter(70, TableDefinition.TableKind.FailureMode, true));

            // GJB Criticality Table
            definition = new Layer(TableDefinition.TableKind.FailureMode, "GJB Criticality Table" + suffix, category, true);
            definition.IsHidden = true;
            definition.IsLocked = true;
            definition.Note = "Criticality Analysis Table";
            definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                              "ON [FMModes].[Parent] = [FMBlocks].ID";
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            definition.Children.Add(new Emitter(12, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(44, Emitter.EmitterPhase.Phase8, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase15, "No", TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(46, Emitter.EmitterPhase.Phase15, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(10, Emitter.EmitterPhase.Phase15, "Functions", TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(1, "Failure modes", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(6, "Failure causes", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(64, "Mission phases op. modes", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(132, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(71, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(20, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(7, Emitter.EmitterPhase.Phase2, "Apport. (%)", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(8, TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(18, TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(133, "Failure mode criticality", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(122, "Products criticality", TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(70, TableDefinition.TableKind.FailureMode, true));

            // GJB Maintenance Table
            definition = new Layer(TableDefinition.TableKind.FailureMode, "GJB Maintenance Table" + suffix, category, true);
            definition.IsHidden = true;
            definition.IsLocked = true;
            definition.Note = "Maintenance Information Analysis Table";
            definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                              "ON [FMModes].[Parent] = [FMBlocks].ID";
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            definition.Children.Add(new Emitter(12, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(44, Emitter.EmitterPhase.Phase8, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase15, "No", TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(46, Emitter.EmitterPhase.Phase15, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(10, Emitter.EmitterPhase.Phase15, "Functions", TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(1, "Failure modes", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(6, "Failure causes", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(63, "Local effect", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(43, "Higher effect", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(127, "End effect", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(132, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(65, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(67, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(69, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(70, TableDefinition.TableKind.FailureMode, true));

            // GJB Damage Modes and Effects Table
            definition = new Layer(TableDefinition.TableKind.FailureMode, "GJB Damage Modes and Effects Table" + suffix, category, true);
            definition.IsHidden = true;
            definition.IsLocked = true;
            definition.Note = "Damage Modes and Effects Analysis Table";
            definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                              "ON [FMModes].[Parent] = [FMBlocks].ID";
            definitions.Add(definition);
            // Partial
            if (k == 1)
            {
                definition.Children.Add(new Emitter(45, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, true));
            }
            definition.Children.Add(new Emitter(12, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(44, Emitter.EmitterPhase.Phase8, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(0, Emitter.EmitterPhase.Phase15, "No", TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(46, Emitter.EmitterPhase.Phase15, TableDefinition.TableKind.FMBlock, true));
            definition.Children.Add(new Emitter(10, Emitter.EmitterPhase.Phase15, "Functions", TableDefinition.TableKind.FMBlock, false));
            definition.Children.Add(new Emitter(1, "Failure modes", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(6, "Failure causes", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(64, "Mission phases and Oper. modes", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(132, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(68, TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(63, "Local effect", TableDefinition.TableKind.FailureMode, true));
            definition.Children.Add(new Emitter(43, "Higher effect", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(127, "End effect", TableDefinition.TableKind.FailureMode, false));
            definition.Children.Add(new Emitter(70, TableDefinition.TableKind.FailureMode, true));
        }

        // Doesn't change with Partial FMEA
        definition = new Layer(TableDefinition.TableKind.FailureMode, "Design-Process FMEA", "Design-Process FMEA", true);
        definition.IsLocked = true;
        // IsDirty on this layout affects only the template choice in the generators. Nothing else
        // in the generators reads it.
        definition.IsDirty = true;
        definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                          "ON [FMModes].[Parent] = [FMBlocks].ID";
        definitions.Add(definition);
        // Phase14 hides column 12 and filters it with NotEqualTo 0, so rows whose column 12 is 0
        // are left out.
        definition.Children.Add(new Emitter(12, Emitter.EmitterPhase.Phase14, TableDefinition.TableKind.FailureMode, true));
        definition.Children.Add(new Emitter(44, Emitter.EmitterPhase.Phase8, TableDefinition.TableKind.FMBlock, true));
        definition.Children.Add(new Emitter(41, Emitter.EmitterPhase.Phase7, TableDefinition.TableKind.FailureMode, true));
        // Column 123 from FMBlock is visible with RemoveBorderOnRepeatedValue through Phase15. It
        // is not aliased.
        definition.Children.Add(new Emitter(123, Emitter.EmitterPhase.Phase15, "Item function", TableDefinition.TableKind.FMBlock, false));
        definition.Children.Add(new Emitter(1, "Potential failure mode", TableDefinition.TableKind.FailureMode, true));
        definition.Children.Add(new Emitter(43, "Effects descriptions", TableDefinition.TableKind.FailureMode, false));
        // The scoring columns have small float arguments, 5 or 8, where most other columns here
        // have none.
        definition.Children.Add(new Emitter(31, 5f, "Sv", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(63, 5f, "Cl", TableDefinition.TableKind.FailureMode, true));
        definition.Children.Add(new Emitter(6, "Potential cause(s) / failure mechanisms", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(32, 5f, "Oc", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(64, TableDefinition.TableKind.FailureMode, true));
        definition.Children.Add(new Emitter(33, 5f, "Dt", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(34, 8f, "RPN", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(65, TableDefinition.TableKind.FailureMode, true));
        definition.Children.Add(new Emitter(66, TableDefinition.TableKind.FailureMode, true));
        definition.Children.Add(new Emitter(67, TableDefinition.TableKind.FailureMode, true));
        // Columns 35 to 38 repeat the short text arguments of the first set of scores, paired in
        // the same order.
        definition.Children.Add(new Emitter(35, 5f, "Sv", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(36, 5f, "Oc", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(37, 5f, "Dt", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(38, 8f, "RPN", TableDefinition.TableKind.FailureMode, false));

        // RPN list
        definition = new Layer(TableDefinition.TableKind.FailureMode, "FMEA Critical RPN Contributors", "Design-Process FMEA", true);
        definition.IsDirty = true;
        definition.Hint = "SELECT * FROM [FMModes] LEFT JOIN [FMBlocks] " +
                          "ON [FMModes].[Parent] = [FMBlocks].ID";
        definitions.Add(definition);
        // A hidden Phase10 column 23 limits the list to FMBlock rows where it reads True.
        definition.Children.Add(new Emitter(23, Emitter.EmitterPhase.Phase10, TableDefinition.TableKind.FMBlock, false));
        definition.Children.Add(new Emitter(125, TableDefinition.TableKind.FMBlock, false));
        // Column id 1 appears twice, once from FMBlock and once from FailureMode. Only Active
        // decides whether each one gets a table-prefixed alias, and both are Active.
        definition.Children.Add(new Emitter(1, TableDefinition.TableKind.FMBlock, true));
        definition.Children.Add(new Emitter(43, TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(1, TableDefinition.TableKind.FailureMode, true));
        definition.Children.Add(new Emitter(31, 6f, "Sev", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(32, 6f, "Occ", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(33, 6f, "Det", TableDefinition.TableKind.FailureMode, false));
        // Phase4 sorts column 34 descending, so the largest values come first. It does not apply
        // the G4 format.
        definition.Children.Add(new Emitter(34, 6f, Emitter.EmitterPhase.Phase4, "RPN", TableDefinition.TableKind.FailureMode, false));
        definition.Children.Add(new Emitter(65, TableDefinition.TableKind.FailureMode, true));

        // PLOTS
        // Importance plots
        definition = new Layer(TableDefinition.TableKind.ImportanceBlock, "Block Importance (Fussell-Vesely)", "RBD-FT-ET Plots", true);
        definition.Mode = Layer.LayerMode.On;
        definition.State = Layer.LayerState.Done;
        definitions.Add(definition);
        // The tile's Width and Height are the x and y column ids, here columns 3 and 5 of the
        // ImportanceBlock table. GeneratePlotReports reads only the first tile for the axes.
        definition.Effects.Add(new Tile(3, 5, "Fussell-Vesely Importance"));

        definition = new Layer(TableDefinition.TableKind.ImportanceEvent_Gate, "Gate Importance (Fussell-Vesely)", "RBD-FT-ET Plots", true);
        definition.Mode = Layer.LayerMode.On;
        definition.State = Layer.LayerState.Done;
        definitions.Add(definition);
        // Same tile as the block plot, so x is column 3 and y is column 5 of the gate event
        // importance table.
        definition.Effects.Add(new Tile(3, 5, "Fussell-Vesely Importance"));

        definition = new Layer(TableDefinition.TableKind.ImportanceEvent_Cons, "Consequence Importance (Fussell-Vesely)", "RBD-FT-ET Plots", true);
        definition.Mode = Layer.LayerMode.On;
        definition.State = Layer.LayerState.Done;
        definitions.Add(definition);
        definition.Effects.Add(new Tile(3, 5, "Fussell-Vesely Importance"));

        definition = new Layer(TableDefinition.TableKind.ImportanceEvent_Risk, "Risk Importance (Fussell-Vesely)", "RBD-FT-ET Plots", true);
        definition.Mode = Layer.LayerMode.On;
        definition.State = Layer.LayerState.Done;
        definitions.Add(definition);
        // All four importance plots use the same column pair 3 and 5, each resolved in its own
        // table.
        definition.Effects.Add(new Tile(3, 5, "Fussell-Vesely Importance"));

        definition = new Layer(TableDefinition.TableKind.FailureMode, "Significant End Effects", "FMECA Plots", true);
        definition.Mode = Layer.LayerMode.On;
        definition.State = Layer.LayerState.Done;
        definitions.Add(definition);
        // On the FailureMode table, x is column 1 and y is column 14.
        definition.Effects.Add(new Tile(1, 14, "Failure Rate"));

        definition = new Layer(TableDefinition.TableKind.Standard, "Significant Component Failure Rates", "Prediction Plots", true);
        definition.Mode = Layer.LayerMode.On;
        definition.State = Layer.LayerState.Done;
        definitions.Add(definition);
        // On the Standard table, x is column 16 and y is column 43.
        definition.Effects.Add(new Tile(16, 43, "Failure Rate"));

        // Update the table query if available
        for (int l = 0; l < definitions.Count; l++)
        {
            // Runs only after every layer is built, so each hint is expanded from the layer's
            // final Children.
            definition = (Layer)definitions[l];
            // Layers without a Hint are skipped here, and AppendSelectColumns checks the same
            // condition itself.
            if (definition.Hint.Length > 0)
            {
                AppendSelectColumns(definition);
            }
        }
    }

    /// <summary>
    /// Writes one table report for each definition whose Mode is Off and whose Hint is empty, that
    /// is, the layers that read a single table. Each one copies a page template, queries SELECT *
    /// from the table for the layer's Kind, and gets one heading per emitter. Emitter Kind is not
    /// consulted here: every emitter id is looked up in the layer's own table.
    /// </summary>
    public static void GenerateStandardReports(bool letter)
    {
        // Report templates, A4 or letter
        string path;
        // false selects the A4 template files and true the letter ones. The same switch later
        // decides between the Default and en-US output folders.
        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\portraitText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\portraitLetterText.rwb-repx";
        }
        // The six templates are opened once and reused for every report in the loop. Each report
        // reads them only through Design.Copy and their text styles.
        Report portrait = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapeText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapeLetterText.rwb-repx";
        }
        Report landscape = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\gjbLandscapeText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\gjbLandscapeLetterText.rwb-repx";
        }
        Report gjbLandscape = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\processText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\processLetterText.rwb-repx";
        }
        Report process = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecSummaryText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecSummaryLetterText.rwb-repx";
        }
        Report iecSummary = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecDiagnosticText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecDiagnosticLetterText.rwb-repx";
        }
        Report iecDiagnostic = new Report(null, false, ReportType.Normal, path);

        for (int i = 0; i < definitions.Count; i++)
        {
            // A fresh model per layer keeps the FMEA-standard labels set for one layer out of the
            // captions of the next.
            FaultTreeModel model = new FaultTreeModel("");
            Layer definition = (Layer)definitions[i];
            // GJB is matched in the title and Design-Process in the category. A layer matching
            // both takes the GJB labels because the title test comes first.
            if (definition.Title.Contains("GJB"))
            {
                model.FmeaStandard = FmeaFileTransfer.FmeaStandard.Gjb1391;
                FmeaFileTransfer.SetDefaultLabels(model);
            }
            else if (definition.Category.Contains("Design-Process"))
            {
                model.FmeaStandard = FmeaFileTransfer.FmeaStandard.DesignFmea;
                FmeaFileTransfer.SetDefaultLabels(model);
            }
            // Plot layers, which have Mode On, and join layers, which have a non-empty Hint, are
            // skipped. They belong to GeneratePlotReports and the custom-query generators.
            if (definition.Mode == Layer.LayerMode.Off &&
                definition.Hint.Length <= 0)
            {
                // Table read directly from the database
                Report report = new Report(null, true, ReportType.Normal, "");
                // The design is later pointed at StandardQueries[0], which is the query added
                // below to this new source.
                report.DataSource = new Calbezo.Reporting.DataSource.Source();

                Report template;
                // Flags are tested in a fixed priority: IsHidden, IsDirty, IsSelected, IsExpanded,
                // then Enabled, with portrait as the fallback. The IEC component summary sets
                // IsLocked and IsSelected, so it reaches iecSummary, since IsLocked plays no part
                // in the choice.
                if (definition.IsHidden == true)
                {
                    template = gjbLandscape;
                }
                else if (definition.IsDirty == true)
                {
                    template = process;
                }
                else if (definition.IsSelected == true)
                {
                    template = iecSummary;
                }
                else if (definition.IsExpanded == true)
                {
                    template = iecDiagnostic;
                }
                else if (definition.Enabled == true)
                {
                    template = landscape;
                }
                else
                {
                    template = portrait;
                }

                // Every emitter id below is resolved against this one table, so every column the
                // layer lists has to exist in the table for its Kind.
                TableDefinition table = ProjectDataManager.FindTableByKind(definition.Kind);
                // A table named T gives the query SELECT * FROM T, with no column list and no
                // filter. Any row filtering comes from the Phase10 to Phase14 headings.
                string sql = "SELECT * FROM " + table.TableName;
                StandardQuery query = new StandardQuery(table.TableName, table.DisplayName, sql, "", "", "");
                report.DataSource.StandardQueries.Add(query);
                // Copy brings in the template's page design. Clear runs afterwards so the headings
                // carried over with that design are dropped before the emitter headings are added.
                report.Design.Copy(template, template.Design);
                report.Design.ColumnHeadings.Clear();
                // Named mode ties the design to the data-source query by name, and the same SQL is
                // stored on the design.
                report.Design.Query.Mode = Query.QueryMode.Named;
                report.Design.Query.Name = report.DataSource.StandardQueries[0].Name;
                report.Design.Query.SQLQuery = report.DataSource.StandardQueries[0].SQLQuery;
                report.Design.Summary.Title = definition.Title;
                // A non-empty Note replaces the title in the header. For example, the Cut Sets
                // (Block) report shows its Cut Sets for Block text, while the file is still named
                // after the title.
                if (definition.Note.Length == 0)
                {
                    report.Design.Header.Text = definition.Title;
                }
                else
                {
                    report.Design.Header.Text = definition.Note;
                }
                report.Design.Header.Fill.Type = Fill.FillType.Solid;
                report.Design.Header.Fill.ForeColor.FromColor(System.Drawing.Color.LemonChiffon);
                report.Design.Footer.Fill.Type = Fill.FillType.Solid;
                report.Design.Footer.Fill.ForeColor.FromColor(System.Drawing.Color.LemonChiffon);
                // Only locked layers change the heading band height, to 0.45. Others keep whatever
                // the template sets.
                if (definition.IsLocked == true)
                {
                    report.Design.ColumnHeadings.Height = 0.45f;
                }
                // The headings are added in Children order, so the order of the Add calls in
                // BuildDefinitions is the left-to-right column order.
                for (int j = 0; j < definition.Children.Count; j++)
                {
                    Emitter emitter = (Emitter)definition.Children[j];
                    AnalysisOptions field = table.GetColumn(emitter.Id);
                    Calbezo.Reporting.DataSource.Column column = new Calbezo.Reporting.DataSource.Column();
                    column.BaseTableName = table.TableName;
                    // Both names are the bare field name, which matches the result columns of a
                    // single-table SELECT *.
                    column.BaseColumnName = field.Name;
                    column.ColumnName = field.Name;
                    // A field counts as text when it is a String, or when it is a Choice with
                    // RecalculateOnOpen set or a SampleSize above zero. A Choice field with
                    // SampleSize 3 is text, while one with 0 and no recalculation is not.
                    bool isText = false;
                    if (field.DataType == TableDefinition.ColumnDataType.String)
                    {
                        isText = true;
                    }
                    if (field.DataType == TableDefinition.ColumnDataType.Choice)
                    {
                        if (field.RecalculateOnOpen == true ||
                            field.SampleSize > 0)
                        {
                            isText = true;
                        }
                    }
                    // Only the first matching branch applies. Text with a String or Memo limit
                    // becomes Char, and other text becomes VarChar. A Choice that is not text
                    // becomes Old. A Number becomes Int with ApplyDefaults and Float without. A
                    // Checkmark becomes Bool. Any other data type keeps the Column's initial Type.
                    if (isText == true &&
                        field.Limit == TableDefinition.LengthLimit.String)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Char;
                    }
                    else if (isText == true &&
                             field.Limit == TableDefinition.LengthLimit.Memo)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Char;
                    }
                    else if (isText == true)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.VarChar;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Choice)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Old;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Number &&
                             field.ApplyDefaults == true)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Int;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Number &&
                             field.ApplyDefaults == false)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Float;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Checkmark)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Bool;
                    }

                    ColumnHeading heading = new ColumnHeading(report.Design);
                    heading.QueryColumn = column;
                    heading.Name = field.Name;
                    // Each heading's width comes from emitter.Speed and its height is fixed at 24.
                    // UpdateWidths later adjusts the set against the paper.
                    heading.Size = new System.Drawing.SizeF(emitter.Speed, 24f);
                    // A non-empty Tag overrides the caption. Otherwise the caption comes from the
                    // table through the model, whose labels may have been switched to GJB or
                    // DesignFmea above.
                    if (emitter.Tag.Length > 0)
                    {
                        heading.Text = emitter.Tag;
                    }
                    else
                    {
                        heading.Text = table.GetColumnCaption(model, emitter.Id);
                    }
                    // The heading starts from the template's ColumnHeading text style. Size 8,
                    // bold and the LemonChiffon fill are then set on top of it.
                    heading.Style = template.Design.TextStyles.FindByName("ColumnHeading");
                    heading.Font.Size = 8f;
                    heading.Fill.Type = Fill.FillType.Solid;
                    heading.Fill.ForeColor.FromColor(System.Drawing.Color.LemonChiffon);
                    heading.Font.Style = System.Drawing.FontStyle.Bold;
                    // For a Number field the phase is checked first: Phase1 gives #0.00, and
                    // Phase2, 5 or 6 give G4. Only then does ApplyDefaults pick NumberWithCommas,
                    // in line with the Int type chosen above. Otherwise General is used when the
                    // table is not in scientific format and the field shows neither summary nor
                    // details; any one of those three set leads to #.###e+0. Non-number fields
                    // keep the template's format.
                    if (field.DataType == TableDefinition.ColumnDataType.Number)
                    {
                        if (emitter.Phase == Emitter.EmitterPhase.Phase1)
                        {
                            heading.Column.Format.Type = Format.FormatType.Custom;
                            heading.Column.Format.CustomFormat = "#0.00";
                        }
                        else if (emitter.Phase == Emitter.EmitterPhase.Phase2 ||
                                 emitter.Phase == Emitter.EmitterPhase.Phase6 ||
                                 emitter.Phase == Emitter.EmitterPhase.Phase5)
                        {
                            heading.Column.Format.Type = Format.FormatType.Custom;
                            heading.Column.Format.CustomFormat = "G4";
                        }
                        else if (field.ApplyDefaults == true)
                        {
                            heading.Column.Format.Type = Format.FormatType.NumberWithCommas;
                        }
                        else if (table.ScientificFormat == false &&
                                 field.ShowSummary == false &&
                                 field.ShowDetails == false)
                        {
                            heading.Column.Format.Type = Format.FormatType.General;
                        }
                        else
                        {
                            heading.Column.Format.Type = Format.FormatType.Custom;
                            heading.Column.Format.CustomFormat = "#.###e+0";
                        }
                    }

                    // Phase1 centres the column as well as giving it the #0.00 format above.
                    if (emitter.Phase == Emitter.EmitterPhase.Phase1)
                    {
                        heading.Column.Alignment.HorizontalJustification = TextAlignment.HorizontalAlignment.Center;
                    }
                    // Phases 7 to 14 hide the column. Hidden columns still work as sort keys (7
                    // and 8), page-break keys (8 and 9) or row filters (10 to 14), so they shape
                    // the report without being printed.
                    if (emitter.Phase == Emitter.EmitterPhase.Phase7 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase8 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase9 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase13 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase11 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase10 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase14 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase12)
                    {
                        heading.Visible = false;
                    }
                    // Ascending phases are 3, 5, 16, 7 and 8. No phase appears in both sort lists,
                    // so each heading gets at most one sort direction.
                    if (emitter.Phase == Emitter.EmitterPhase.Phase3 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase5 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase16 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase7 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase8)
                    {
                        heading.Column.FilterSort.Sort.Type = Sort.SortType.Ascending;
                    }
                    // Phase4 and Phase6 sort descending. Phase6 also gets the G4 format on
                    // numbers, while Phase4 does not.
                    if (emitter.Phase == Emitter.EmitterPhase.Phase4 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase6)
                    {
                        heading.Column.FilterSort.Sort.Type = Sort.SortType.Descending;
                    }
                    // Phase9 breaks pages on a changed value but has no sort. Phase8 sorts and
                    // breaks pages.
                    if (emitter.Phase == Emitter.EmitterPhase.Phase8 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase9)
                    {
                        heading.Column.PageBreakOnChangedValue = true;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase15 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase16)
                    {
                        heading.Column.RemoveBorderOnRepeatedValue = true;
                    }
                    // Each filter phase sets exactly one filter, so these blocks never overwrite
                    // one another. Phase11 matches False, Phase12 matches -1, Phase10 matches
                    // True, Phase14 excludes 0 and Phase13 matches the emitter's Caption. All
                    // values are given as text.
                    if (emitter.Phase == Emitter.EmitterPhase.Phase11)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "False";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase12)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "-1";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase10)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "True";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase14)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.NotEqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "0";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase13)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = emitter.Caption;
                    }

                    report.Design.ColumnHeadings.Add(heading);
                }
                // Called once after all headings are in place, so widths are worked out over the
                // complete set for the design's paper.
                report.Design.ColumnHeadings.UpdateWidths(report.Design.Paper, null);

                // For A4 the base is the common data folder plus Reports\Default. For letter it is
                // Reports\en-US under the same folder.
                string fileName = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default";
                if (letter == true)
                {
                    fileName = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US";
                }
                if (definition.Category.Length > 0)
                {
                    string categoryFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default\\" + definition.Category;
                    if (letter == true)
                    {
                        categoryFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US\\" + definition.Category;
                    }
                    // CreateDirectory also creates any missing parent folders, so neither Reports
                    // nor Default has to exist beforehand.
                    if (System.IO.Directory.Exists(categoryFolder) == false)
                    {
                        System.IO.Directory.CreateDirectory(categoryFolder);
                    }
                }
                if (definition.Category.Length > 0)
                {
                    // For example, the partial FMEA layout with letter false saves as
                    // Reports\Default\FMECA (Partial)\FMEA (Partial).rwb-repx under the common
                    // data folder.
                    fileName = fileName + "\\" + definition.Category + "\\" + definition.Title + ".rwb-repx";
                }
                else
                {
                    fileName = fileName + "\\" + definition.Title + ".rwb-repx";
                }
                report.Save(fileName);
            }
        }
    }

    /// <summary>
    /// Handles the layers that carry a Hint, using that SQL (already expanded by
    /// AppendSelectColumns) as a custom query. Each emitter resolves its own table from
    /// emitter.Kind, so a layer can take columns from both sides of its join. An Active emitter's
    /// ColumnName is the table name and field name joined by a dot. After the loop, the ISO 26262
    /// template is copied into the FMECA (Full) folder.
    /// </summary>
    public static void GenerateCustomQueryReports(bool letter)
    {
        string path;
        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\portraitText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\portraitLetterText.rwb-repx";
        }
        Report portrait = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapeText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapeLetterText.rwb-repx";
        }
        Report landscape = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\gjbLandscapeText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\gjbLandscapeLetterText.rwb-repx";
        }
        Report gjbLandscape = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\processText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\processLetterText.rwb-repx";
        }
        Report process = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecSummaryText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecSummaryLetterText.rwb-repx";
        }
        Report iecSummary = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecDiagnosticText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecDiagnosticLetterText.rwb-repx";
        }
        Report iecDiagnostic = new Report(null, false, ReportType.Normal, path);

        for (int i = 0; i < definitions.Count; i++)
        {
            FaultTreeModel model = new FaultTreeModel("");
            Layer definition = (Layer)definitions[i];
            if (definition.Title.Contains("GJB"))
            {
                model.FmeaStandard = FmeaFileTransfer.FmeaStandard.Gjb1391;
                FmeaFileTransfer.SetDefaultLabels(model);
            }
            else if (definition.Category.Contains("Design-Process"))
            {
                model.FmeaStandard = FmeaFileTransfer.FmeaStandard.DesignFmea;
                FmeaFileTransfer.SetDefaultLabels(model);
            }
            // This condition is the complement of the standard generator's Hint test, so each Mode
            // Off layer is written by exactly one of the two.
            if (definition.Mode == Layer.LayerMode.Off &&
                definition.Hint.Length != 0)
            {
                // Table with its own query
                Report report = new Report(null, true, ReportType.Normal, "");
                report.DataSource = new Calbezo.Reporting.DataSource.Source();

                Report template;
                if (definition.IsHidden == true)
                {
                    template = gjbLandscape;
                }
                else if (definition.IsDirty == true)
                {
                    template = process;
                }
                else if (definition.IsSelected == true)
                {
                    template = iecSummary;
                }
                else if (definition.IsExpanded == true)
                {
                    template = iecDiagnostic;
                }
                else if (definition.Enabled == true)
                {
                    template = landscape;
                }
                else
                {
                    template = portrait;
                }
                // The template is picked with the same flag priority as the standard generator.
                report.Design.Copy(template, template.Design);
                report.Design.ColumnHeadings.Clear();
                // Custom mode runs the layer's own SQL directly. No named query is added to this
                // report's data source.
                report.Design.Query.Mode = Query.QueryMode.Custom;
                report.Design.Query.Name = "CustomQuery";
                report.Design.Query.SQLQuery = definition.Hint;
                report.Design.Summary.Title = definition.Title;
                if (definition.Note.Length == 0)
                {
                    report.Design.Header.Text = definition.Title;
                }
                else
                {
                    report.Design.Header.Text = definition.Note;
                }
                report.Design.Header.Fill.Type = Fill.FillType.Solid;
                report.Design.Header.Fill.ForeColor.FromColor(System.Drawing.Color.LemonChiffon);
                report.Design.Footer.Fill.Type = Fill.FillType.Solid;
                report.Design.Footer.Fill.ForeColor.FromColor(System.Drawing.Color.LemonChiffon);
                if (definition.IsLocked == true)
                {
                    report.Design.ColumnHeadings.Height = 0.45f;
                }
                for (int j = 0; j < definition.Children.Count; j++)
                {
                    Emitter emitter = (Emitter)definition.Children[j];
                    // This is where the two table generators differ: the table comes from each
                    // emitter's Kind, so FMBlock and FailureMode columns in one FMEA layout are
                    // each resolved in their own table.
                    TableDefinition table = ProjectDataManager.FindTableByKind(emitter.Kind);
                    AnalysisOptions field = table.GetColumn(emitter.Id);
                    Calbezo.Reporting.DataSource.Column column = new Calbezo.Reporting.DataSource.Column();
                    column.BaseTableName = table.TableName;
                    column.BaseColumnName = field.Name;
                    // AppendSelectColumns aliases an Active column in the SQL as table name
                    // followed directly by field name. Here the ColumnName puts a dot between
                    // them, while the NoTable generator uses the undotted form.
                    if (emitter.Active == true)
                    {
                        column.ColumnName = table.TableName + "." + field.Name;
                    }
                    else
                    {
                        column.ColumnName = field.Name;
                    }
                    // The text test and the type mapping are the same as in
                    // GenerateStandardReports.
                    bool isText = false;
                    if (field.DataType == TableDefinition.ColumnDataType.String)
                    {
                        isText = true;
                    }
                    if (field.DataType == TableDefinition.ColumnDataType.Choice)
                    {
                        if (field.RecalculateOnOpen == true ||
                            field.SampleSize > 0)
                        {
                            isText = true;
                        }
                    }
                    if (isText == true &&
                        field.Limit == TableDefinition.LengthLimit.String)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Char;
                    }
                    else if (isText == true &&
                             field.Limit == TableDefinition.LengthLimit.Memo)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Char;
                    }
                    else if (isText == true)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.VarChar;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Choice)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Old;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Number &&
                             field.ApplyDefaults == true)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Int;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Number &&
                             field.ApplyDefaults == false)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Float;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Checkmark)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Bool;
                    }

                    ColumnHeading heading = new ColumnHeading(report.Design);
                    heading.QueryColumn = column;
                    heading.Name = field.Name;
                    heading.Size = new System.Drawing.SizeF(emitter.Speed, 24f);
                    if (emitter.Tag.Length > 0)
                    {
                        heading.Text = emitter.Tag;
                    }
                    else
                    {
                        heading.Text = table.GetColumnCaption(model, emitter.Id);
                    }
                    heading.Style = template.Design.TextStyles.FindByName("ColumnHeading");
                    heading.Font.Size = 8f;
                    heading.Fill.Type = Fill.FillType.Solid;
                    heading.Fill.ForeColor.FromColor(System.Drawing.Color.LemonChiffon);
                    heading.Font.Style = System.Drawing.FontStyle.Bold;
                    // The number formats follow the same phase-first order as the standard
                    // generator.
                    if (field.DataType == TableDefinition.ColumnDataType.Number)
                    {
                        if (emitter.Phase == Emitter.EmitterPhase.Phase1)
                        {
                            heading.Column.Format.Type = Format.FormatType.Custom;
                            heading.Column.Format.CustomFormat = "#0.00";
                        }
                        else if (emitter.Phase == Emitter.EmitterPhase.Phase2 ||
                                 emitter.Phase == Emitter.EmitterPhase.Phase6 ||
                                 emitter.Phase == Emitter.EmitterPhase.Phase5)
                        {
                            heading.Column.Format.Type = Format.FormatType.Custom;
                            heading.Column.Format.CustomFormat = "G4";
                        }
                        else if (field.ApplyDefaults == true)
                        {
                            heading.Column.Format.Type = Format.FormatType.NumberWithCommas;
                        }
                        else if (table.ScientificFormat == false &&
                                 field.ShowSummary == false &&
                                 field.ShowDetails == false)
                        {
                            heading.Column.Format.Type = Format.FormatType.General;
                        }
                        else
                        {
                            heading.Column.Format.Type = Format.FormatType.Custom;
                            heading.Column.Format.CustomFormat = "#.###e+0";
                        }
                    }

                    if (emitter.Phase == Emitter.EmitterPhase.Phase1)
                    {
                        heading.Column.Alignment.HorizontalJustification = TextAlignment.HorizontalAlignment.Center;
                    }
                    // The hide, sort, page-break and filter rules match the standard generator
                    // phase for phase.
                    if (emitter.Phase == Emitter.EmitterPhase.Phase7 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase8 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase9 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase13 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase11 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase10 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase14 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase12)
                    {
                        heading.Visible = false;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase3 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase5 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase16 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase7 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase8)
                    {
                        heading.Column.FilterSort.Sort.Type = Sort.SortType.Ascending;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase4 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase6)
                    {
                        heading.Column.FilterSort.Sort.Type = Sort.SortType.Descending;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase8 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase9)
                    {
                        heading.Column.PageBreakOnChangedValue = true;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase15 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase16)
                    {
                        heading.Column.RemoveBorderOnRepeatedValue = true;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase11)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "False";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase12)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "-1";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase10)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "True";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase14)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.NotEqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "0";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase13)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = emitter.Caption;
                    }

                    report.Design.ColumnHeadings.Add(heading);
                }
                report.Design.ColumnHeadings.UpdateWidths(report.Design.Paper, null);

                // File names are built exactly as in the standard generator, so a layer's report
                // always goes to its category folder under Default or en-US.
                string fileName = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default";
                if (letter == true)
                {
                    fileName = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US";
                }
                if (definition.Category.Length > 0)
                {
                    string categoryFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default\\" + definition.Category;
                    if (letter == true)
                    {
                        categoryFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US\\" + definition.Category;
                    }
                    if (System.IO.Directory.Exists(categoryFolder) == false)
                    {
                        System.IO.Directory.CreateDirectory(categoryFolder);
                    }
                }
                if (definition.Category.Length > 0)
                {
                    fileName = fileName + "\\" + definition.Category + "\\" + definition.Title + ".rwb-repx";
                }
                else
                {
                    fileName = fileName + "\\" + definition.Title + ".rwb-repx";
                }
                report.Save(fileName);
            }
        }

        // Using ISO 26262 template
        string fmecaFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default\\FMECA (Full)";
        // The ISO 26262 report is a plain file copy, not generated from definitions. The FMECA
        // (Full) folder is created first in case no full-FMECA layer was saved in the loop.
        if (letter == true)
        {
            fmecaFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US\\FMECA (Full)";
        }
        if (System.IO.Directory.Exists(fmecaFolder) == false)
        {
            System.IO.Directory.CreateDirectory(fmecaFolder);
        }

        string isoTemplate = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iso26262Text.rwb-repx";
        if (letter == true)
        {
            isoTemplate = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iso26262LetterText.rwb-repx";
        }
        string isoReport = fmecaFolder + "\\ISO 26262.rwb-repx";
        // Overwrite is true, so an existing ISO 26262 report is replaced. File.Copy throws if the
        // template file is missing.
        System.IO.File.Copy(isoTemplate, isoReport, true);
    }

    /// <summary>
    /// Replaces a layer's SELECT * hint with an explicit column list built from its emitters,
    /// leaving the joins and any WHERE clause untouched. Each emitter adds [table].[field], using
    /// the table for its own Kind. An Active emitter also gets the alias table name plus field
    /// name. With emitters A.X (Active) and B.Y, SELECT * FROM A ... becomes SELECT [A].[X] AS
    /// [AX],[B].[Y] FROM A ....
    /// </summary>
    public static void AppendSelectColumns(Layer definition)
    {
        if (definition.Hint.Length == 0)
        {
            return;
        }
        // The match is case-sensitive. A hint written as select * is left as it is. Once a hint
        // has been expanded it no longer contains the text, so a repeat call changes nothing.
        if (definition.Hint.Contains("SELECT *") == false)
        {
            return;
        }

        string columns = "";
        for (int i = 0; i < definition.Children.Count; i++)
        {
            Emitter emitter = (Emitter)definition.Children[i];
            TableDefinition table = ProjectDataManager.FindTableByKind(emitter.Kind);
            AnalysisOptions field = table.GetColumn(emitter.Id);
            bool qualified = emitter.Active;
            // The comma goes only between entries. A layer with no children leaves columns empty,
            // so SELECT would be followed directly by the rest of the hint.
            if (columns.Length > 0)
            {
                columns = columns + ",";
            }
            columns = columns + "[" + table.TableName + "].[" + field.Name + "]";
            if (qualified == true)
            {
                columns = columns + " AS [" + table.TableName + field.Name + "]";
            }
        }

        // String.Replace changes every occurrence of the text, though each hint built above
        // contains it only once.
        definition.Hint = definition.Hint.Replace("SELECT *", "SELECT " + columns);
    }

    /// <summary>
    /// Selects and lays out reports exactly like GenerateCustomQueryReports. The one difference is
    /// that an Active emitter's ColumnName is the table name and field name with no dot, the same
    /// form as the alias AppendSelectColumns writes into the SQL. Both methods build the same file
    /// names for the same layers and both copy the ISO 26262 template.
    /// </summary>
    public static void GenerateCustomQueryReportsNoTable(bool letter)
    {
        string path;
        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\portraitText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\portraitLetterText.rwb-repx";
        }
        Report portrait = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapeText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapeLetterText.rwb-repx";
        }
        Report landscape = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\gjbLandscapeText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\gjbLandscapeLetterText.rwb-repx";
        }
        Report gjbLandscape = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\processText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\processLetterText.rwb-repx";
        }
        Report process = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecSummaryText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecSummaryLetterText.rwb-repx";
        }
        Report iecSummary = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecDiagnosticText.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iecDiagnosticLetterText.rwb-repx";
        }
        Report iecDiagnostic = new Report(null, false, ReportType.Normal, path);

        // All tables
        for (int i = 0; i < definitions.Count; i++)
        {
            FaultTreeModel model = new FaultTreeModel("");
            Layer definition = (Layer)definitions[i];
            if (definition.Title.Contains("GJB"))
            {
                model.FmeaStandard = FmeaFileTransfer.FmeaStandard.Gjb1391;
                FmeaFileTransfer.SetDefaultLabels(model);
            }
            else if (definition.Category.Contains("Design-Process"))
            {
                model.FmeaStandard = FmeaFileTransfer.FmeaStandard.DesignFmea;
                FmeaFileTransfer.SetDefaultLabels(model);
            }
            // Only Mode Off layers with a join hint are written here, the same set
            // GenerateCustomQueryReports writes.
            if (definition.Mode == Layer.LayerMode.Off &&
                definition.Hint.Length != 0)
            {
                // Table with query
                Report report = new Report(null, true, ReportType.Normal, "");
                report.DataSource = new Calbezo.Reporting.DataSource.Source();

                Report template;
                if (definition.IsHidden == true)
                {
                    template = gjbLandscape;
                }
                else if (definition.IsDirty == true)
                {
                    template = process;
                }
                else if (definition.IsSelected == true)
                {
                    template = iecSummary;
                }
                else if (definition.IsExpanded == true)
                {
                    template = iecDiagnostic;
                }
                else if (definition.Enabled == true)
                {
                    template = landscape;
                }
                else
                {
                    template = portrait;
                }
                report.Design.Copy(template, template.Design);
                report.Design.ColumnHeadings.Clear();
                report.Design.Query.Mode = Query.QueryMode.Custom;
                report.Design.Query.Name = "CustomQuery";
                report.Design.Query.SQLQuery = definition.Hint;
                report.Design.Summary.Title = definition.Title;
                if (definition.Note.Length == 0)
                {
                    report.Design.Header.Text = definition.Title;
                }
                else
                {
                    report.Design.Header.Text = definition.Note;
                }
                report.Design.Header.Fill.Type = Fill.FillType.Solid;
                report.Design.Header.Fill.ForeColor.FromColor(System.Drawing.Color.LemonChiffon);
                report.Design.Footer.Fill.Type = Fill.FillType.Solid;
                report.Design.Footer.Fill.ForeColor.FromColor(System.Drawing.Color.LemonChiffon);
                if (definition.IsLocked == true)
                {
                    report.Design.ColumnHeadings.Height = 0.45f;
                }
                // heading with specific formatting
                for (int j = 0; j < definition.Children.Count; j++)
                {
                    Emitter emitter = (Emitter)definition.Children[j];
                    TableDefinition table = ProjectDataManager.FindTableByKind(emitter.Kind);
                    AnalysisOptions field = table.GetColumn(emitter.Id);
                    Calbezo.Reporting.DataSource.Column column = new Calbezo.Reporting.DataSource.Column();
                    column.BaseTableName = table.TableName;
                    column.BaseColumnName = field.Name;
                    if (emitter.Active == true)
                    {
                        // Table name followed by field name, with no separator. This matches the
                        // AS alias that AppendSelectColumns gives Active columns, so the heading
                        // points at the column name the query returns.
                        column.ColumnName = table.TableName + field.Name;
                    }
                    else
                    {
                        column.ColumnName = field.Name;
                    }
                    bool isText = false;
                    if (field.DataType == TableDefinition.ColumnDataType.String)
                    {
                        isText = true;
                    }
                    if (field.DataType == TableDefinition.ColumnDataType.Choice)
                    {
                        if (field.RecalculateOnOpen == true ||
                            field.SampleSize > 0)
                        {
                            isText = true;
                        }
                    }
                    if (isText == true &&
                        field.Limit == TableDefinition.LengthLimit.String)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Char;
                    }
                    else if (isText == true &&
                             field.Limit == TableDefinition.LengthLimit.Memo)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Char;
                    }
                    else if (isText == true)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.VarChar;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Choice)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Old;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Number &&
                             field.ApplyDefaults == true)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Int;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Number &&
                             field.ApplyDefaults == false)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Float;
                    }
                    else if (field.DataType == TableDefinition.ColumnDataType.Checkmark)
                    {
                        column.Type = Calbezo.Reporting.DataSource.Column.DataType.Bool;
                    }

                    ColumnHeading heading = new ColumnHeading(report.Design);
                    heading.QueryColumn = column;
                    heading.Name = field.Name;
                    heading.Size = new System.Drawing.SizeF(emitter.Speed, 24f);
                    if (emitter.Tag.Length > 0)
                    {
                        heading.Text = emitter.Tag;
                    }
                    else
                    {
                        heading.Text = table.GetColumnCaption(model, emitter.Id);
                    }
                    heading.Style = template.Design.TextStyles.FindByName("ColumnHeading");
                    heading.Font.Size = 8f;
                    heading.Fill.Type = Fill.FillType.Solid;
                    heading.Fill.ForeColor.FromColor(System.Drawing.Color.LemonChiffon);
                    heading.Font.Style = System.Drawing.FontStyle.Bold;
                    if (field.DataType == TableDefinition.ColumnDataType.Number)
                    {
                        if (emitter.Phase == Emitter.EmitterPhase.Phase1)
                        {
                            heading.Column.Format.Type = Format.FormatType.Custom;
                            heading.Column.Format.CustomFormat = "#0.00";
                        }
                        else if (emitter.Phase == Emitter.EmitterPhase.Phase2 ||
                                 emitter.Phase == Emitter.EmitterPhase.Phase6 ||
                                 emitter.Phase == Emitter.EmitterPhase.Phase5)
                        {
                            heading.Column.Format.Type = Format.FormatType.Custom;
                            heading.Column.Format.CustomFormat = "G4";
                        }
                        else if (field.ApplyDefaults == true)
                        {
                            heading.Column.Format.Type = Format.FormatType.NumberWithCommas;
                        }
                        else if (table.ScientificFormat == false &&
                                 field.ShowSummary == false &&
                                 field.ShowDetails == false)
                        {
                            heading.Column.Format.Type = Format.FormatType.General;
                        }
                        else
                        {
                            heading.Column.Format.Type = Format.FormatType.Custom;
                            heading.Column.Format.CustomFormat = "#.###e+0";
                        }
                    }

                    if (emitter.Phase == Emitter.EmitterPhase.Phase1)
                    {
                        heading.Column.Alignment.HorizontalJustification = TextAlignment.HorizontalAlignment.Center;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase7 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase8 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase9 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase13 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase11 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase10 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase14 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase12)
                    {
                        heading.Visible = false;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase3 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase5 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase16 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase7 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase8)
                    {
                        heading.Column.FilterSort.Sort.Type = Sort.SortType.Ascending;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase4 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase6)
                    {
                        heading.Column.FilterSort.Sort.Type = Sort.SortType.Descending;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase8 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase9)
                    {
                        heading.Column.PageBreakOnChangedValue = true;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase15 ||
                        emitter.Phase == Emitter.EmitterPhase.Phase16)
                    {
                        heading.Column.RemoveBorderOnRepeatedValue = true;
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase11)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "False";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase12)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "-1";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase10)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "True";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase14)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.NotEqualTo;
                        heading.Column.FilterSort.Filter.Value1 = "0";
                    }
                    if (emitter.Phase == Emitter.EmitterPhase.Phase13)
                    {
                        heading.Column.FilterSort.Filter.Type = Filter.FilterType.EqualTo;
                        heading.Column.FilterSort.Filter.Value1 = emitter.Caption;
                    }

                    report.Design.ColumnHeadings.Add(heading);
                }
                // From this point on the method matches GenerateCustomQueryReports, including the
                // output paths and the ISO 26262 copy.
                report.Design.ColumnHeadings.UpdateWidths(report.Design.Paper, null);

                string fileName = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default";
                if (letter == true)
                {
                    fileName = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US";
                }
                if (definition.Category.Length > 0)
                {
                    string categoryFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default\\" + definition.Category;
                    if (letter == true)
                    {
                        categoryFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US\\" + definition.Category;
                    }
                    if (System.IO.Directory.Exists(categoryFolder) == false)
                    {
                        System.IO.Directory.CreateDirectory(categoryFolder);
                    }
                }
                if (definition.Category.Length > 0)
                {
                    fileName = fileName + "\\" + definition.Category + "\\" + definition.Title + ".rwb-repx";
                }
                else
                {
                    fileName = fileName + "\\" + definition.Title + ".rwb-repx";
                }
                report.Save(fileName);
            }
        }

        // Using ISO 26262 template
        string fmecaFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default\\FMECA (Full)";
        // Chooses the same FMECA (Full) folder as the other custom-query generator, so the copy
        // there is replaced with the same template.
        if (letter == true)
        {
            fmecaFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US\\FMECA (Full)";
        }
        if (System.IO.Directory.Exists(fmecaFolder) == false)
        {
            System.IO.Directory.CreateDirectory(fmecaFolder);
        }

        string isoTemplate = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iso26262Text.rwb-repx";
        if (letter == true)
        {
            isoTemplate = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\iso26262LetterText.rwb-repx";
        }
        string isoReport = fmecaFolder + "\\ISO 26262.rwb-repx";
        System.IO.File.Copy(isoTemplate, isoReport, true);
    }

    /// <summary>
    /// Writes a graph report for each layer whose Mode is On, then copies the diagram and
    /// profile-plot template files into the output folders. The layer's State drives everything:
    /// Done gives a bar plot with a text axis, Idle a multi-series plot with one series per tile,
    /// and Active a single series with a Z variable from the layer's Level column. Axis columns
    /// come from the layer's first Tile, whose Width is the x column id and Height the y column id.
    /// </summary>
    public static void GeneratePlotReports(bool letter)
    {
        // Create Plot Reports
        string path;
        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapePlot.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapeLetterPlot.rwb-repx";
        }
        // The line template is used for any state other than Done. Every plot layer built in
        // BuildDefinitions sets Done, so they all take the bar template.
        Report linePlot = new Report(null, false, ReportType.Normal, path);

        if (letter == false)
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapeBarPlot.rwb-repx";
        }
        else
        {
            path = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\landscapeLetterBarPlot.rwb-repx";
        }
        Report barPlot = new Report(null, false, ReportType.Normal, path);

        for (int i = 0; i < definitions.Count; i++)
        {
            Layer definition = (Layer)definitions[i];
            // This is the only generator that takes Mode On layers, the ones the table generators
            // skip.
            if (definition.Mode == Layer.LayerMode.On)
            {
                // Graph reports are built as ReportType.Graph. Their design is expected to hold at
                // least one graph page, graph and data group, since index 0 of each is used below.
                Report report = new Report(null, true, ReportType.Graph, "");
                report.DataSource = new Calbezo.Reporting.DataSource.Source();

                Report template;
                if (definition.State == Layer.LayerState.Done)
                {
                    template = barPlot;
                }
                else
                {
                    template = linePlot;
                }
                report.Design.Copy(template, template.Design);
                TableDefinition table = ProjectDataManager.FindTableByKind(definition.Kind);
                // Reads Effects[0] without a check. Every Mode On layer built in BuildDefinitions
                // adds exactly one Tile.
                Tile tile = (Tile)definition.Effects[0];
                AnalysisOptions xField = table.GetColumn(tile.Width);
                AnalysisOptions yField = table.GetColumn(tile.Height);
                string sql = "SELECT * FROM " + table.TableName;

                // Clearing before adding makes sure index 0 is the table query that the data group
                // is pointed at below.
                report.DataSource.StandardQueries.Clear();
                StandardQuery query = new StandardQuery(table.TableName, table.DisplayName, sql, "", "", "");
                report.DataSource.StandardQueries.Add(query);
                report.Design.Summary.Title = definition.Title;
                // For bar plots the axes are swapped. The left axis carries the x column's
                // description, or Label when one is set, and the bottom axis carries the y
                // column's. For the block importance plot, column 3's description goes on the left
                // and column 5's along the bottom.
                if (definition.State == Layer.LayerState.Done)
                {
                    if (definition.Label.Length == 0)
                    {
                        report.Design.GraphPages[0].Graphs[0].Design.YaxisLeft.Title.Text = xField.Description;
                    }
                    else
                    {
                        report.Design.GraphPages[0].Graphs[0].Design.YaxisLeft.Title.Text = definition.Label;
                    }
                    report.Design.GraphPages[0].Graphs[0].Design.XaxisBottom.Title.Text = yField.Description;
                }
                else
                {
                    // For line plots the x description goes on the bottom axis and the y
                    // description, or Label, on the left.
                    report.Design.GraphPages[0].Graphs[0].Design.XaxisBottom.Title.Text = xField.Description;
                    if (definition.Label.Length == 0)
                    {
                        report.Design.GraphPages[0].Graphs[0].Design.YaxisLeft.Title.Text = yField.Description;
                    }
                    else
                    {
                        report.Design.GraphPages[0].Graphs[0].Design.YaxisLeft.Title.Text = definition.Label;
                    }
                }
                if (definition.State == Layer.LayerState.Done)
                {
                    // A text left axis fits the Char x variable chosen below for Done layers.
                    report.Design.GraphPages[0].Graphs[0].Design.YaxisLeft.Type = Calbezo.Reporting.Graphs.Axis.AxisType.Text;
                }
                // Active layers let the graph choose Z values itself, from the Level column set
                // further down.
                if (definition.State == Layer.LayerState.Active)
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].SelectZValuesAutomatically = true;
                }
                report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.Mode = Query.QueryMode.Named;
                report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.Name = report.DataSource.StandardQueries[0].Name;
                report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.SQLQuery = report.DataSource.StandardQueries[0].SQLQuery;

                // Idle selects all variables, Active a single one, and every other state,
                // including Done, none.
                if (definition.State == Layer.LayerState.Idle)
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.SelectVariables = Calbezo.Reporting.Graphs.GraphQuery.VariableMode.All;
                }
                else if (definition.State == Layer.LayerState.Active)
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.SelectVariables = Calbezo.Reporting.Graphs.GraphQuery.VariableMode.Single;
                }
                else
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.SelectVariables = Calbezo.Reporting.Graphs.GraphQuery.VariableMode.None;
                }

                // Idle and Active plot numeric x values. Done treats x as text category labels.
                if (definition.State == Layer.LayerState.Idle)
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.XVariable.Type = Calbezo.Reporting.DataSource.Column.DataType.Float;
                }
                else if (definition.State == Layer.LayerState.Active)
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.XVariable.Type = Calbezo.Reporting.DataSource.Column.DataType.Float;
                }
                else
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.XVariable.Type = Calbezo.Reporting.DataSource.Column.DataType.Char;
                }

                // The x variable always comes from the first tile's Width column, whatever the
                // state.
                report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.XVariable.ColumnName = xField.Name;
                report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.XVariable.BaseColumnName = xField.Name;
                report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.XVariable.BaseTableName = table.TableName;

                report.Design.GraphPages[0].Graphs[0].Design.TitleTop.Text = definition.Title;
                // Idle and Active both draw topbar, and any other state uses previewscroll.
                if (definition.State == Layer.LayerState.Idle)
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Style.Type = Calbezo.Reporting.Graphs.Style.GraphType.topbar;
                }
                else if (definition.State == Layer.LayerState.Active)
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Style.Type = Calbezo.Reporting.Graphs.Style.GraphType.topbar;
                }
                else
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Style.Type = Calbezo.Reporting.Graphs.Style.GraphType.previewscroll;
                }

                // Idle rebuilds the plot styles, one per tile, with the y column from each tile's
                // Height. The x column stays the first tile's, so all series share it.
                if (definition.State == Layer.LayerState.Idle)
                {
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles.Clear();
                    for (int j = 0; j < definition.Effects.Count; j++)
                    {
                        Tile plot = (Tile)definition.Effects[j];
                        yField = table.GetColumn(plot.Height);
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles.Add(new Calbezo.Reporting.Graphs.PlotStyle());
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles[j].Selected = true;
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles[j].InUse = true;
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles[j].Variable.Type = Calbezo.Reporting.DataSource.Column.DataType.Float;
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles[j].Variable.ColumnName = yField.Name;
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles[j].Variable.BaseColumnName = yField.Name;
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles[j].Variable.BaseTableName = table.TableName;
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles[j].Title = yField.Description;
                        // Only the first colorPlotsPlotCount series get colours from the settings.
                        // With a count of 4, the fifth tile keeps the default PlotStyle colours.
                        if (j < StartupSettings.Settings.colorPlotsPlotCount)
                        {
                            report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles[j].LineStyle.Color.FromColor(ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[j]));
                            report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].PlotStyles[j].Fill.ForeColor.FromColor(ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[j]));
                        }
                    }
                }
                else
                {
                    // Done and Active plot one y series, from the first tile's Height column read
                    // before the state checks.
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.YVariable.Type = Calbezo.Reporting.DataSource.Column.DataType.Float;
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.YVariable.ColumnName = yField.Name;
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.YVariable.BaseColumnName = yField.Name;
                    report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.YVariable.BaseTableName = table.TableName;
                    if (definition.State == Layer.LayerState.Active)
                    {
                        // The Z column comes from the layer's Level, read as a column id of the
                        // same table and typed as Char.
                        AnalysisOptions zField = table.GetColumn(definition.Level);
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.ZVariable.Type = Calbezo.Reporting.DataSource.Column.DataType.Char;
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.ZVariable.ColumnName = zField.Name;
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.ZVariable.BaseColumnName = zField.Name;
                        report.Design.GraphPages[0].Graphs[0].Design.DataGroups[0].Query.ZVariable.BaseTableName = table.TableName;
                    }
                }

                // Output paths follow the same Default or en-US and category rules as the table
                // reports.
                string fileName = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default";
                if (letter == true)
                {
                    fileName = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US";
                }
                if (definition.Category.Length > 0)
                {
                    string categoryFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default\\" + definition.Category;
                    if (letter == true)
                    {
                        categoryFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US\\" + definition.Category;
                    }
                    if (System.IO.Directory.Exists(categoryFolder) == false)
                    {
                        System.IO.Directory.CreateDirectory(categoryFolder);
                    }
                }
                if (definition.Category.Length > 0)
                {
                    fileName = fileName + "\\" + definition.Category + "\\" + definition.Title + ".rwb-repx";
                }
                else
                {
                    fileName = fileName + "\\" + definition.Title + ".rwb-repx";
                }
                report.Save(fileName);
            }
        }

        // Copy Diagram Templates
        string diagramFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default\\Diagrams";
        // Diagram templates are copied, not generated. Their folder sits beside the category
        // folders.
        if (letter == true)
        {
            diagramFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US\\Diagrams";
        }
        if (System.IO.Directory.Exists(diagramFolder) == false)
        {
            System.IO.Directory.CreateDirectory(diagramFolder);
        }
        string sourceFolder = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\A4Diagrams";
        if (letter == true)
        {
            sourceFolder = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\LetterDiagrams";
        }
        // Directory.GetFiles without a pattern returns only the files directly inside the source
        // folder, so subfolders are not copied.
        string[] diagramFiles = System.IO.Directory.GetFiles(sourceFolder);
        for (int k = 0; k < diagramFiles.Length; k++)
        {
            string dest = diagramFolder + "\\" + System.IO.Path.GetFileName(diagramFiles[k]);
            // Overwrite is true, so each run replaces previously copied diagram templates.
            System.IO.File.Copy(diagramFiles[k], dest, true);
        }

        // Copy Plot Templates
        string plotFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\Default\\RBD-FT-ET Plots";
        // Profile plots go into the same RBD-FT-ET Plots folder that holds the importance plot
        // reports saved above. A copied file with the same name as one of them would replace it.
        if (letter == true)
        {
            plotFolder = StartupSettings.GetCommonDataFolder() + "\\Reports\\en-US\\RBD-FT-ET Plots";
        }
        if (System.IO.Directory.Exists(plotFolder) == false)
        {
            System.IO.Directory.CreateDirectory(plotFolder);
        }
        sourceFolder = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\A4ProfilePlots";
        if (letter == true)
        {
            sourceFolder = "C:\\Visual Studio 2010\\ReliabilityWorkbench64\\ReliabilityWorkbench64\\ReportTemplates\\LetterProfilePlots";
        }
        string[] plotFiles = System.IO.Directory.GetFiles(sourceFolder);
        for (int l = 0; l < plotFiles.Length; l++)
        {
            string dest = plotFolder + "\\" + System.IO.Path.GetFileName(plotFiles[l]);
            // Each profile-plot template is copied under its own file name, replacing any file
            // already there.
            System.IO.File.Copy(plotFiles[l], dest, true);
        }
    }

    /// <summary>
    /// Holds the Layer objects built by BuildDefinitions, typed as object and cast back to Layer on
    /// every read. Every generator iterates it in insertion order and it is never cleared.
    /// </summary>
    private static ArrayList definitions = new ArrayList();
}
