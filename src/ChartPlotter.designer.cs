using System.Drawing;

#pragma warning disable 1591

partial class ChartPlotter {

    public static void UpdateImportancePlot() {
        #region plot_B3_FEIV
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (!project.IsIndexed) {
            ChartPlotter.ShowMessage = true;
            ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
        }

        // Legend
        if (project.OptionTwentyTwo) {
            InitialiseGraph(PlotKind.Option2, false, true, false, false);
        }
        else {
            InitialiseGraph(PlotKind.Option2, true, false, false, false);
        }

        if (project.OptionTwentyTwo) {
            if (project.EventLabelPosition == LabelPosition.Option3) {
                ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.LegendOrientation;
            }
            else if (project.EventLabelPosition == LabelPosition.Option2) {
                ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Horizontal;
            }
            else {
                ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Vertical;
            }

            if (project.EventLabelPosition == (LabelPosition.Option0)) {
                ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels))).Visible = false;
            }
            else {
                ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels))).Visible = true;
            }

            if (project.OptionTwentySeven) {
                ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.Legend))).Visible = true;
            }
            else {
                ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.Legend))).Visible = false;
            }
        }
        else {
            ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.Legend))).Visible = false;
        }

        ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Type = Calbezo.Reporting.Graphs.Axis.AxisType.Text;
        if (project.OptionTwentyOne) {
            ((Calbezo.Reporting.TextFrameless)(((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Title)).Text = Translator.Translate("Group");
        }
        else {
            ((Calbezo.Reporting.TextFrameless)(((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Title)).Text = Translator.Translate("Event");
        }

        SizeF tempSize = new SizeF {
            Width = 1.5f,
            Height = 0
        };

        ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Size = tempSize;

        if (project.OptionTwentyTwo) {
            ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.XaxisBottom)).Visible = false;
            ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Visible = false;
        }

        ((Calbezo.Reporting.TextFrameless)(((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).Title)).Text = ChartPlotter.GetImportanceMeasureName(project.EventImportanceMeasure) + " " + Translator.Translate("Importance");

        if (project.OptionEighteen) {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).MajorGrid.GridOn = true;
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).MajorGrid.GridOn = true;
        }

        string graphString = "";
        if (project.OptionTwentySix > -1 && project.OptionTwentySix < project.ConsequenceCount()) {
            ItemSettings plot = project.GetConsequence(project.OptionTwentySix);
            graphString = plot.Name; // plot title
        }
        else {
            graphString = project.Names[project.OptionTwentyFive];
        }

        ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text = GetImportanceMeasureName(project.EventImportanceMeasure) + " " + Translator.Translate("Importance"); ;

        if (graphString.Length > 0) {
            ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text = graphString + " " + ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text;
        }

        ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).AutoScale = true;

        ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).AutoScale = true;

        if (StartupSettings.Settings.screenPlotPopUpText) {
            ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup)).Visible = true;
        }

        ChartPlotter.PlotGraph.Design.DataGroups[0].SelectDataPoint += new Calbezo.Reporting.Graphs.DataGroup.SelectDataPointEventHandler(OnSelectDataPoint);
        ChartPlotter.PlotGraph.Design.DataGroups[0].EventSelectDataPoint = true;

        if (project.OptionNineteen) {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).Type = Calbezo.Reporting.Graphs.Axis.AxisType.OrderStatistics;
        }

        ReliabilityWorkbench.Sorter sorter = null;
        int listCount = 0;

        ChannelGroup group = new ChannelGroup();
        bool any = false;

        if (project.IsIndexed && project.OptionTwentySix > -1 && project.OptionTwentySix < project.ConsequenceCount()) {
            int specFileIndex = project.ResolveGateIndex(project.OptionTwentySix);

            if (specFileIndex != -1) {
                EventTreeBranch specFile = project.GetPseudoGate(specFileIndex);

                if (project.OptionTwentyOne) // groups
                {
                    group = project.NodeCatalogValue.ConsequenceGroupImportance;
                }
                else // events
                {
                    group = project.NodeCatalogValue.ConsequenceImportance;
                }

                if (group.Index != project.OptionTwentySix) {
                    group.Children.Clear();

                    ElementGroup results = new ElementGroup();
                    if (project.SignAssembly) {
                        results = specFile.FalseBranch;
                    }
                    else {
                        results = specFile.TrueBranch;
                    }

                    // fill graph sorted search list
                    if (project.OptionTwentyOne) // groups
                    {
                        group.Children = AnalysisState.GetCriticalityMeasures(results, true);
                    }
                    else {
                        group.Children = AnalysisState.GetImportanceMeasures(results, true);
                    }

                    group.Index = project.OptionTwentySix;
                }

                any = true;
            }
        }
        else if (project.IsIndexed && project.OptionTwentySix == -1) {
            if (project.OptionTwentyOne) // groups
            {
                group = project.NodeCatalogValue.GateGroupImportance;
            }
            else {
                group = project.NodeCatalogValue.GateImportance;
            }

            if (group.Index != project.OptionTwentyFive) {
                // fill graph sorted search list
                group.Children.Clear();
                if (project.OptionTwentyOne) // groups
                {
                    group.Children = AnalysisState.GetComponentCriticality(project.CachedCount3);
                }
                else {
                    group.Children = AnalysisState.GetComponentImportance(project.CachedCount3);
                }

                group.Index = project.OptionTwentyFive;
            }

            any = true;
        }

        ChannelGroup filtered = new ChannelGroup();
        filtered.CopyFrom(group);
        filtered.RemoveByFlag(project.OptionTwenty);

        listCount = filtered.Children.Count;
        if (listCount > project.OptionTwentyFour) {
            listCount = project.OptionTwentyFour;
        }

        if (any && listCount == 0) {
            ChartPlotter.ShowMessage = true;
            if (project.OptionTwentyOne) {
                ChartPlotter.StatusMessage = Translator.Translate("No groups with non-zero importance values");
            }
            else {
                ChartPlotter.StatusMessage = Translator.Translate("No events with non-zero importance values");
            }
        }

        sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, ReliabilityWorkbench.Sorter.SortMethod.DESCENDING, filtered.Children.Count);

        for (int i = 0; i < filtered.Children.Count; i++) {
            FaultTreeModel.ObjectType objectType = FaultTreeModel.ObjectType.PSEUDOEVENT;
            if (project.OptionTwentyOne) // groups
            {
                objectType = FaultTreeModel.ObjectType.PRIMARYEVENTGROUP;
            }
            ObjectSlot rItem = new ObjectSlot(objectType, project, filtered.Children[i].Index, 0, 0);

            if (project.EventImportanceMeasure == ImportanceMeasure.Option0) {
                sorter.SetValue(i, rItem, filtered.Children[i].Metric1);
            }
            else if (project.EventImportanceMeasure == ImportanceMeasure.Option1) {
                sorter.SetValue(i, rItem, filtered.Children[i].Metric2);
            }
            else if (project.EventImportanceMeasure == ImportanceMeasure.Option2) {
                sorter.SetValue(i, rItem, filtered.Children[i].Metric3);
            }
            else if (project.EventImportanceMeasure == ImportanceMeasure.Option3) {
                sorter.SetValue(i, rItem, filtered.Children[i].Metric4);
            }
        }

        sorter.SortValues();

        ((System.Collections.CollectionBase)(ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines)).Clear();

        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(new Calbezo.Reporting.Graphs.Data.Line());

        Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);

        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Title = Translator.Translate("Importance");

        if (StartupSettings.Settings.screenPlotBackgroundGradient) {
            ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.Type = Calbezo.Reporting.Fill.FillType.TiledCenter;
        }

        for (int i = 0; i < listCount; i++) {
            int index = i;
            if (project.OptionTwentyThree) {
                index = listCount - i - 1;
            }

            ObjectSlot itemClass = sorter.GetTag(index);
            double plotValue = sorter.GetDouble(index);
            string lineLabel = "";
            if (project.OptionTwentyOne) // groups
            {
                lineLabel = project.GetPrimaryEventGroup(itemClass.Index).Name;
            }
            else {
                lineLabel = AnalysisState.FormatOperandLabel(project, itemClass.Index, false);
            }

            string popUpLabel = "";
            popUpLabel = lineLabel;

            Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point(0.0, plotValue, popUpLabel);

            ((Calbezo.Reporting.Graphs.Data.Points)ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0]).Add(point);

            string pLabel = Translator.Translate("Value=") + ValueConverter.FormatNumberWithSettings(plotValue, true);
            string temp = "";
            if (project.OptionTwentyOne) // groups
            {
                temp = project.GetPrimaryEventGroup(itemClass.Index).Description;
            }
            else {
                temp = AnalysisState.FormatOperandLabel(project, itemClass.Index, true);
            }

            if (temp.Length > 0) {
                pLabel = pLabel + " " + temp;
            }

            point.ValuePopupLabel = pLabel;
            point.Tag = itemClass;
        }

        ChartPlotter.PlotGraph.LoadLocations();

        ChartPlotter.IsGraphLoaded = true;
        #endregion
    }





    public static void UpdatePdfPlot() {
        #region plot_B3_FR
        FaultTreeModel project = StartupManager.GetCurrentProject();

        if (!project.IsIndexed) {
            ChartPlotter.ShowMessage = true;
            ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
        }

        if (!project.ReferenceResolved) {
            ChartPlotter.ShowMessage = true;
            ChartPlotter.StatusMessage = Translator.Translate("Confidence generalised distribution flag set off in project options");
        }

        PlotKind plotType = project.RiskPlotKind;

        InitialiseGraph(plotType, false, false, false, false);

        if (project.OptionThirty == -1) {
            ((Calbezo.Reporting.TextFrameless)((Calbezo.Reporting.Graphs.Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Title).Text = Translator.Translate("Risk");
        }
        else {
            ((Calbezo.Reporting.TextFrameless)((Calbezo.Reporting.Graphs.Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Title).Text = Translator.Translate("Frequency");
        }
        ((Calbezo.Reporting.TextFrameless)((Calbezo.Reporting.Graphs.Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).Title).Text = Translator.Translate("Pdf");
        if (project.OptionTwentyEight) {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).MajorGrid.GridOn = true;
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).MajorGrid.GridOn = true;
        }

        ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.Legend)).Visible = false;

        EventTreeBranch specFile = null;
        string graphString = "";

        if (project.IsIndexed && project.OptionThirty > -1 && project.OptionThirty < project.ConsequenceCount()) {
            int specFileIndex = project.ResolveGateIndex(project.OptionThirty);
            if (specFileIndex != -1) {
                specFile = project.GetPseudoGate(specFileIndex);
            }

            ItemSettings plot = project.GetConsequence(project.OptionThirty);
            graphString = plot.Name; // plot title
        }
        else if (project.IsIndexed && project.OptionThirty == -1) {
            graphString = project.Names[project.OptionTwentyNine]; // plot title
        }

        ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text = GetConsequencePlotTypeName(ChoiceSet185.Option3);

        if (graphString.Length > 0) {
            ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text = graphString + " " + ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text;
        }

        if (project.IsIndexed) {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).AutoScale = true;
        }
        else {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).AutoScale = false;
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Minimum = 0;
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Maximum = 1;
        }

        double min = 0;
        double max = 0;
        if (project.IsIndexed && specFile != null) {
            min = specFile.Calculation.FrequencyMean - 3 * specFile.Calculation.FrequencyStdDev;
            max = specFile.Calculation.FrequencyMean + 3 * specFile.Calculation.FrequencyStdDev;
            if (min < 0) {
                min = 0;
            }
        }
        else if (project.IsIndexed && specFile == null) {
            min = project.NodeCatalogValue.Mean[project.OptionTwentyNine] - 3 * project.NodeCatalogValue.StdDev[project.OptionTwentyNine];
            max = project.NodeCatalogValue.Mean[project.OptionTwentyNine] + 3 * project.NodeCatalogValue.StdDev[project.OptionTwentyNine];
            if (min < 0) {
                min = 0;
            }
        }
        else {
            min = 0;
            max = 1;
        }

        ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).AutoScale = true;

        if (StartupSettings.Settings.screenPlotPopUpText) {
            ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup)).Visible = true;
        }

        ((System.Collections.CollectionBase)(ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines)).Clear();

        Calbezo.Reporting.Graphs.Data.Line line = new Calbezo.Reporting.Graphs.Data.Line();

        if (plotType == PlotKind.Availability || plotType == PlotKind.Reliability) {
            line.Appearance.LineStyle.Smooth = Calbezo.Reporting.Graphs.DrawLine.SmoothType.Smooth;
        }

        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);

        int steps = 101; // number of column intervals
        double[] width = new double[steps];
        double stepWidth = (max - min) / steps;

        if (stepWidth == 0) {
            stepWidth = 1;
        }

        for (int i = 0; i < steps; i++) {
            width[i] = 0;
        }

        Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);

        if (project.IsIndexed && specFile != null && min != max)
        {                
            ItemSettings plot = project.GetConsequence(project.OptionThirty);

            ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Title = plot.Name; // line title

            for (int i = 0; i < specFile.Calculation.Points.Count; i++) {
                Point3D sample = specFile.Calculation.Points[i];

                double plotValue = 0;

                plotValue = sample.Y;

                int j = (int)(0.5 + (steps - 1) * (plotValue - min) / (max - min));

                if (j >= 0 && j < steps) {
                    width[j] = width[j] + (1 / (stepWidth * specFile.Calculation.Points.Count));
                }
            }
        }
        else if (project.IsIndexed && specFile == null && min != max) {
            ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Title = project.Names[project.OptionTwentyNine];

            for (int i = 0; i < project.NodeCatalogValue.Histograms[project.OptionTwentyNine].Values.Count; i++) {
                double plotValue = project.NodeCatalogValue.Histograms[project.OptionTwentyNine].Values[i];

                int j = (int)(0.5 + (steps - 1) * (plotValue - min) / (max - min));

                if (j >= 0 && j < steps) {
                    width[j] = width[j] + (1 / (stepWidth * project.NodeCatalogValue.Histograms[project.OptionTwentyNine].Values.Count));
                }
            }
        }
                    

        for (int i = 0; i < steps; i++) {
            Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
            ((Calbezo.Reporting.Graphs.Data.Points)ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0]).Add(point);

            point.X = min + i * (max - min) / (steps - 1);
            point.Y = width[i];
            string popUpLabel = Translator.Translate("Pdf") + "=" + ValueConverter.FormatNumberWithSettings(point.Y, true) + " " + Translator.Translate("Risk") + "=" + ValueConverter.FormatNumberWithSettings(point.X, true);
            point.ValuePopupLabel = popUpLabel;
        }

        ChartPlotter.PlotGraph.LoadLocations();

        ChartPlotter.IsGraphLoaded = true;
        #endregion
    }





    public static void UpdateBlockTimePlot() {
        #region plot_PF
        FaultTreeModel project = StartupManager.GetCurrentProject();

        if (!project.ShowSplash) {
            ChartPlotter.ShowMessage = true;
            ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
        }

        PlotKind plotType = project.BlockTimePlotKind; // time

        InitialiseGraph(plotType, false, false, false, false);

        ((Calbezo.Reporting.TextFrameless)((Calbezo.Reporting.Graphs.Axis)ChartPlotter.PlotGraph.Design.XaxisBottom).Title).Text = Translator.Translate("Time");
        ((Calbezo.Reporting.TextFrameless)((Calbezo.Reporting.Graphs.Axis)ChartPlotter.PlotGraph.Design.YaxisLeft).Title).Text = GetMeasureName(project.BlockTimeMeasure);
        if (project.OptionThirtyOne) {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).MajorGrid.GridOn = true;
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).MajorGrid.GridOn = true;
        }

        ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text = GetBlockPlotTypeName(BlockPlotType.Option0);

        ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.Legend)).Visible = true;

        if (StartupSettings.Settings.screenPlotEnableAutoTimeScaling) {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).AutoScale = true;
        }
        else {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).AutoScale = false;
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).Minimum = 0;
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).Maximum = project.Height;
        }
        ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).AutoScale = true;

        if (StartupSettings.Settings.screenPlotPopUpText) {
            ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup)).Visible = true;
        }

        if (project.OptionThirtyTwo) {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Type = Calbezo.Reporting.Graphs.Axis.AxisType.OrderStatistics;
        }

        SlotList blockList = new SlotList();

        for (int i = 0; i < project.RbdBlockCount(); i++) {
            ComponentRecord rdbItem = project.GetRbdBlock(i); // RBD blocks

            if (rdbItem.IsVisible && rdbItem.IsEnabled) {
                ObjectSlot itemClass = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, project, i, -1, -1);
                blockList.Add(itemClass);
            }
        }

        if (blockList.GetCount() == 0) {
            ChartPlotter.ShowMessage = true;
            ChartPlotter.StatusMessage = Translator.Translate("No blocks specified");
        }

        ((System.Collections.CollectionBase)(ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines)).Clear();

        for (int i = 0; i < blockList.GetCount(); i++) {
            Calbezo.Reporting.Graphs.Data.Line line = new Calbezo.Reporting.Graphs.Data.Line();

            if (plotType == PlotKind.Availability || plotType == PlotKind.Reliability) {
                line.Appearance.LineStyle.Smooth = Calbezo.Reporting.Graphs.DrawLine.SmoothType.Smooth;
            }

            ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(line);
        }

        int colIndex = 0;

        for (int i = 0; i < blockList.GetCount(); i++) {
            Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[colIndex]);
            ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[i].Appearance.Fill.ForeColor.FromColor(color);
            ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[i].Appearance.LineStyle.Color.FromColor(color);
            ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[i].Appearance.Symbol.BackColor.FromColor(color);
            ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[i].Appearance.Symbol.ForeColor.FromColor(Color.Black);

            colIndex++;

            if (colIndex >= StartupSettings.Settings.colorPlotsPlotCount) {
                colIndex = 0;
            }

            ObjectSlot itemClass = blockList.GetAt(i);
            if (itemClass.Kind == FaultTreeModel.ObjectType.RBDBLOCK && itemClass.Index < project.RbdPseudoGateCount()) {
                string lineLabel = "";
                int numberResults = 0;

                ComponentRecord rdbItem = project.GetRbdBlock(itemClass.Index);
                lineLabel = rdbItem.Name; // RBD block item name

                int specFileIndex = -1;

                if (project.ShowSplash) {
                    Block rdbBlockItem = project.GetRbdPseudoGate(itemClass.Index);
                    specFileIndex = rdbBlockItem.Level;
                }

                if (specFileIndex != -1) {
                    Block specFile = project.GetRbdPseudoGate(specFileIndex);
                    numberResults = specFile.GetChildCount();

                    ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[i].Appearance.Title = lineLabel;

                    for (int j = 0; j < numberResults; j++) {
                        Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point();
                        ((Calbezo.Reporting.Graphs.Data.Points)ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[i]).Add(point);

                        Extent extent = null;                            

                        extent = specFile.GetChild(j);

                        point.X = extent.Weight;
                        if (project.BlockTimeMeasure == MeasureType.Option0) {
                            point.Y = extent.Left;
                        }
                        else if (project.BlockTimeMeasure == MeasureType.Option1) {
                            point.Y = extent.Top;
                        }
                        else if (project.BlockTimeMeasure == MeasureType.Option2) {
                            point.Y = extent.Right;
                        }
                        else if (project.BlockTimeMeasure == MeasureType.Option3) {
                            point.Y = extent.Bottom;
                        }

                        string popUpLabel = lineLabel + " " + Translator.Translate("Value=") + ValueConverter.FormatNumberWithSettings(point.Y, true);
                        point.ValuePopupLabel = popUpLabel;
                    }
                }
            }
        }

        if (plotType == PlotKind.Option3) {
            SortLinesByLastValue(ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines);
        }

        ChartPlotter.PlotGraph.LoadLocations();

        ChartPlotter.IsGraphLoaded = true;
        #endregion
    }





    public static void UpdateBlockImportancePlot() {
        #region plot_RD3_FEIV
        FaultTreeModel project = StartupManager.GetCurrentProject();

        if (!project.ShowSplash) {
            ChartPlotter.ShowMessage = true;
            ChartPlotter.StatusMessage = Translator.Translate("Results out-of-date");
        } else if (project.OptionThirtyEight == -1) {
            ChartPlotter.ShowMessage = true;
            ChartPlotter.StatusMessage = Translator.Translate("Block not specified");
        }

        // Legend
        if (project.OptionThirtyFive) {
            InitialiseGraph(PlotKind.Option2, false, true, false, false);
        }
        else {
            InitialiseGraph(PlotKind.Option2, true, false, false, false);
        }

        if (project.OptionThirtyFive) {
            if (project.BlockLabelPosition == LabelPosition.Option3) {
                ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.LegendOrientation;
            }
            else if (project.BlockLabelPosition == LabelPosition.Option2) {
                ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Horizontal;
            }
            else {
                ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels.Orientation = Calbezo.Reporting.Graphs.PieChart.Label.OrientationType.Vertical;
            }

            if (project.BlockLabelPosition == (LabelPosition.Option0)) {
                ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels))).Visible = false;
            }
            else {
                ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.DataGroups[0].PieChart.Labels))).Visible = true;
            }

            if (project.OptionThirtyNine) {
                ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.Legend))).Visible = true; // Legend on
            }
            else {
                ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.Legend))).Visible = false; // Legend off
            }
        }
        else {
            ((Calbezo.Reporting.Location)((ChartPlotter.PlotGraph.Design.Legend))).Visible = false; // Legend off
        }

        ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Type = Calbezo.Reporting.Graphs.Axis.AxisType.Text;
        ((Calbezo.Reporting.TextFrameless)(((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Title)).Text = Translator.Translate("Block");

        SizeF tempSize = new SizeF {
            Width = 1.5f,
            Height = 0
        };
        ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Size = tempSize;

        if (project.OptionThirtyFive) {
            ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.XaxisBottom)).Visible = false;
            ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.YaxisLeft)).Visible = false;
        }

        ((Calbezo.Reporting.TextFrameless)(((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).Title)).Text =  ChartPlotter.GetImportanceMeasureName(project.BlockImportanceMeasure) + " " + Translator.Translate("Importance");

        if (project.OptionThirtyThree) {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).MajorGrid.GridOn = true;
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).MajorGrid.GridOn = true;
        }

        string graphString = "";
        if (project.OptionThirtyEight > -1 && project.OptionThirtyEight < project.RbdBlockCount()) {
            
            ComponentRecord rdbItem = project.GetRbdBlock(project.OptionThirtyEight); // RBD block
            graphString = rdbItem.Name; // RBD block item name
        }            

        ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text =  GetImportanceMeasureName(project.BlockImportanceMeasure) + " " + Translator.Translate("Importance");

        if (graphString.Length > 0) {
            ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text = graphString + " " + ((Calbezo.Reporting.TextFrameless)ChartPlotter.PlotGraph.Design.TitleTop).Text;
        }            

        ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.YaxisLeft)).AutoScale = true;

        ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).AutoScale = true;

        if (StartupSettings.Settings.screenPlotPopUpText) {
            ((Calbezo.Reporting.Location)(ChartPlotter.PlotGraph.Design.DataGroups[0].ValuePopup)).Visible = true;
        }

        ChartPlotter.PlotGraph.Design.DataGroups[0].SelectDataPoint += new Calbezo.Reporting.Graphs.DataGroup.SelectDataPointEventHandler(OnSelectDataPoint);
        ChartPlotter.PlotGraph.Design.DataGroups[0].EventSelectDataPoint = true;

        if (project.OptionThirtyFour) {
            ((Calbezo.Reporting.Graphs.Axis)(ChartPlotter.PlotGraph.Design.XaxisBottom)).Type = Calbezo.Reporting.Graphs.Axis.AxisType.OrderStatistics;
        }

        ReliabilityWorkbench.Sorter sorter = null;
        int listCount = 0;

        ChannelGroup group = new ChannelGroup();
        bool any = false;

        if (project.ShowSplash) {
            if (project.OptionThirtyEight > -1 && project.OptionThirtyEight < project.RbdPseudoGateCount()) {
                int rdbSpecFileIndex = -1;

                if (project.ShowSplash) {
                    Block rdbBlockItem = project.GetRbdPseudoGate(project.OptionThirtyEight);

                    rdbSpecFileIndex = rdbBlockItem.Level;
                }

                if (rdbSpecFileIndex != -1) {
                    Block rdbSpecFile = project.GetRbdPseudoGate(rdbSpecFileIndex);

                    group = project.NodeTemplatesValue.BlockImportance;

                    if (group.Index != project.OptionThirtyEight) {
                        group.Children.Clear();

                        ElementGroup results = new ElementGroup();
                        if (project.OptionNu) {
                            results = rdbSpecFile.End;
                        }
                        else {
                            results = rdbSpecFile.Start;
                        }

                        // fill graph sorted search list
                        group.Children = AnalysisState.GetSensitivityMeasures(results);

                        group.Index = project.OptionThirtyEight;
                    }
                }

                any = true;
            }
        }

        listCount = group.Children.Count;
        if (listCount > project.OptionThirtySeven) {
            listCount = project.OptionThirtySeven;
        }

        if (any && listCount == 0) {
            ChartPlotter.ShowMessage = true;
            ChartPlotter.StatusMessage = Translator.Translate("No blocks with non-zero importance values");
        }

        sorter = new ReliabilityWorkbench.Sorter(ReliabilityWorkbench.Sorter.SortCriteria.DOUBLE, ReliabilityWorkbench.Sorter.SortMethod.DESCENDING, group.Children.Count);

        for (int i = 0; i < group.Children.Count; i++) {
            ObjectSlot rItem = new ObjectSlot(FaultTreeModel.ObjectType.RBDPSEUDOEVENT, project, group.Children[i].Index, 0, 0);

            if (project.BlockImportanceMeasure == ImportanceMeasure.Option0) {
                sorter.SetValue(i, rItem, group.Children[i].Metric1);
            }
            else if (project.BlockImportanceMeasure == ImportanceMeasure.Option1) {
                sorter.SetValue(i, rItem, group.Children[i].Metric2);
            }
            else if (project.BlockImportanceMeasure == ImportanceMeasure.Option2) {
                sorter.SetValue(i, rItem, group.Children[i].Metric3);
            }
            else if (project.BlockImportanceMeasure == ImportanceMeasure.Option3) {
                sorter.SetValue(i, rItem, group.Children[i].Metric4);
            }
        }

        sorter.SortValues();

        ((System.Collections.CollectionBase)(ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines)).Clear();

        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines.Add(new Calbezo.Reporting.Graphs.Data.Line());

        Color color = ValueConverter.ColorFromArgb(StartupSettings.Settings.colorPlotsPlot[0]);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.ForeColor.FromColor(color);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.LineStyle.Color.FromColor(color);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.BackColor.FromColor(color);
        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Symbol.ForeColor.FromColor(Color.Black);

        ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Title = Translator.Translate("Importance");

        if (StartupSettings.Settings.screenPlotBackgroundGradient) {
            ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0].Appearance.Fill.Type = Calbezo.Reporting.Fill.FillType.TiledCenter;
        }

        for (int i = 0; i < listCount; i++) {
            int index = i;
            if (project.OptionThirtySix) {
                index = listCount - i - 1;
            }

            ObjectSlot itemClass = sorter.GetTag(index);
            double plotValue = sorter.GetDouble(index);
            string lineLabel = "";
           
            lineLabel = AnalysisState.FormatAlternateOperandLabel(project, itemClass.Index, false);

            string popUpLabel = "";
            popUpLabel = lineLabel;

            Calbezo.Reporting.Graphs.Data.Point point = new Calbezo.Reporting.Graphs.Data.Point(0.0, plotValue, popUpLabel);

            ((Calbezo.Reporting.Graphs.Data.Points)ChartPlotter.PlotGraph.Design.DataGroups[0].Data.Lines[0]).Add(point);

            string pLabel = Translator.Translate("Value=") + ValueConverter.FormatNumberWithSettings(plotValue, true);    
            
            string temp = "";

            temp = AnalysisState.FormatAlternateOperandLabel(project, itemClass.Index, true);

            
            if (temp.Length > 0) {
                pLabel = pLabel + " " + temp;
            }

            point.ValuePopupLabel = pLabel;
            point.Tag = itemClass;
        }

        ChartPlotter.PlotGraph.LoadLocations();

        ChartPlotter.IsGraphLoaded = true;
        #endregion
    }





    public static void RefreshPlot() {
        #region plot_custom
        FaultTreeModel project = StartupManager.GetCurrentProject();

        if (project.ChoiceSet191 == ChoiceSet191.Option0 || project.ChoiceSet191 == ChoiceSet191.Option3) {
            ShowFailurePlot(project.ChoiceSet191);
        }
        else if (project.ChoiceSet191 == ChoiceSet191.Option1 || project.ChoiceSet191 == ChoiceSet191.Option2) {
            ShowIntensityPlot(project.ChoiceSet191);
        }
        else {
            ChartPlotter.ShowMessage = true;
            ChartPlotter.StatusMessage = Translator.Translate("Invalid plot type");
        }
        // so on load or back from new screen a fresh drawing has to be done
        plotPictureBox.Invalidate();

        #endregion
    }
    public static int GetMaxPlotLines() {
        int num = 4;
        return num;
    }
}
#pragma warning restore 1591
