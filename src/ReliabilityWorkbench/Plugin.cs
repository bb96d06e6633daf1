/*
 * Stores a user script (source lines, language, referenced assemblies, and menu and timer options)
 * and runs it against the current project. Execute compiles the lines into an in-memory assembly
 * with CodeDom on first use and caches the results. It then creates Plugin.PluginCode and passes
 * RunCode a data set filled from the project and the license state. Only when the plugin is not
 * read-only and RunCode returns true does it write the tables back and refresh the trees, grids,
 * chart and diagram. Set copies configuration between instances, and GetBitmap loads the menu
 * image on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.CSharp;
using System.Reflection;
using System.CodeDom.Compiler;


namespace ReliabilityWorkbench
{
    public class Plugin
    {
        public enum CodeLanguage : int { CSHARP, VISUALBASIC };

        public string Name;
        public string description;
        public CodeLanguage codeLanguage;
        public bool readOnly;
        public bool useIndicesForForeignKeys;
        public string menuText;
        public string imageFile;
        public bool executeByTimer;
        public double timerInterval;
        public double timeSinceLastExecution;
        public bool inExecution;

        /// <summary>
        /// Cached menu image, loaded by GetBitmap and not serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        Bitmap bitmap;

        /// <summary>
        /// Cached result of the first compile, kept even when it holds errors, so later calls
        /// report the same messages without recompiling; Set does not reset it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        CompilerResults compilerResults;


        public List<string> sourceCodeLines = new List<string>();
        public List<string> referencedAssemblies = new List<string>();


        //-------------------------------------------------------------------------------------------------------------------
        // Public Subs
        //-------------------------------------------------------------------------------------------------------------------

        public Plugin()
        {
            Name = "";
            description = "";
            imageFile = "";
            menuText = "";
            timerInterval = 1;
        }

        /// <summary>
        /// Copies every configuration field and both lists into this instance's own lists; compiled
        /// results, the cached bitmap, timeSinceLastExecution and inExecution stay as they were.
        /// </summary>
        public void Set(Plugin source)
        {
            Name = source.Name;
            description = source.description;
            codeLanguage = source.codeLanguage;
            readOnly = source.readOnly;
            useIndicesForForeignKeys = source.useIndicesForForeignKeys;
            imageFile = source.imageFile;
            menuText = source.menuText;
            executeByTimer = source.executeByTimer;
            timerInterval = source.timerInterval;

            int index;

            referencedAssemblies.Clear();
            int count = source.referencedAssemblies.Count();
            for (index = 0; index < count; index++)
            {
                referencedAssemblies.Add(source.referencedAssemblies[index]);
            }

            sourceCodeLines.Clear();
            count = source.sourceCodeLines.Count();
            for (index = 0; index < count; index++)
            {
                sourceCodeLines.Add(source.sourceCodeLines[index]);
            }
        }

        /// <summary>
        /// With validateOnly true it only compiles and returns the error messages; otherwise it
        /// also runs the script. Warnings are left out of the returned list, and any exception,
        /// from compiling or from RunCode, replaces the list with that exception's single message.
        /// </summary>
        public string[] Execute(bool validateOnly)
        {
            string[] errorMessages = new string[0];

            try
            {
                if (compilerResults == null)
                {
                    CodeDomProvider provider;
                    if (codeLanguage == CodeLanguage.CSHARP)
                        provider = new Microsoft.CSharp.CSharpCodeProvider();
                    else // (codeLanguage == CodeLanguage.VISUALBASIC)
                        provider = new Microsoft.VisualBasic.VBCodeProvider();

                    CompilerParameters myParameters = new CompilerParameters();
                    myParameters.GenerateExecutable = false;
                    myParameters.GenerateInMemory = true;
                    myParameters.IncludeDebugInformation = true;
                    bool reliabilityWorkbenchAssemblyRequired = false;
                    int index;
                    for (index = 0; index < referencedAssemblies.Count; index++)
                    {
                        myParameters.ReferencedAssemblies.Add(referencedAssemblies[index]);
                        // The match is case-insensitive. When no reference names the workbench
                        // executable, the running assembly's location is added so the script can
                        // use its types, and a failure to read that location is ignored.
                        if (referencedAssemblies[index].ToUpper().Contains("RELIABILITYWORKBENCH.EXE"))
                            reliabilityWorkbenchAssemblyRequired = true;
                    }

                    if (!reliabilityWorkbenchAssemblyRequired)
                    {
                        try
                        {
                            string executablePath = Assembly.GetExecutingAssembly().Location;
                            myParameters.ReferencedAssemblies.Add(executablePath);
                        }
                        catch (Exception) { }
                    }

                    string[] sourceCode = new string[1];
                    // Lines are joined with CRLF into one source unit, so the lines a and b become
                    // a\r\nb.
                    for (index = 0; index < sourceCodeLines.Count; index++)
                    {
                        if (index > 0)
                            sourceCode[0] += "\r\n";
                        sourceCode[0] += sourceCodeLines[index];
                    }
                    compilerResults = provider.CompileAssemblyFromSource(myParameters, sourceCode);
                }

                errorMessages = compilerResults.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()).ToArray();

                if (!compilerResults.Errors.HasErrors && !validateOnly)
                {
                    // The script must define class PluginCode in namespace Plugin with a public
                    // RunCode that takes the data set and returns bool; otherwise the lookup,
                    // invoke or cast throws and its message is returned.
                    object objectVar = compilerResults.CompiledAssembly.CreateInstance("Plugin.PluginCode");
                    MethodInfo method = objectVar.GetType().GetMethod("RunCode");

                    Dll.DataSet dataSet = new Dll.DataSet(true);
                    dataSet.isLicensed = true;
                    dataSet.hasAllocationLicense = LicenseManager.AreAllModulesLicensed(ModuleLicense.ModuleKind.Reliability_Allocation);
                    dataSet.hasFmecaLicense = LicenseManager.AreAllModulesLicensed(ModuleLicense.ModuleKind.FMECA);
                    dataSet.hasFaultTreeLicense = LicenseManager.AreAllModulesLicensed(ModuleLicense.ModuleKind.Fault_Tree);
                    dataSet.hasGrowthLicense = LicenseManager.AreAllModulesLicensed(ModuleLicense.ModuleKind.Reliability_Growth);
                    dataSet.hasRbdLicense = LicenseManager.AreAllModulesLicensed(ModuleLicense.ModuleKind.RBD);


                    // Each standards flag is set when its license level is anything other than the
                    // unrestricted value.
                    if (ModuleLicense.GetLicenseLevel9() != ModuleLicense.FidesRestriction.No_Restrictions)
                        dataSet.hasFidesLicense = true;
                    if (ModuleLicense.GetLicenseLevel4() != ModuleLicense.Plus217Restriction.No_Restriction)
                        dataSet.has217PlusLicense = true;
                    if (ModuleLicense.GetLicenseLevel6() != ModuleLicense.GjbRestriction.No_Restriction)
                        dataSet.hasGjbLicense = true;
                    if (ModuleLicense.GetLicenseLevel5() != ModuleLicense.IecTrRestriction.No_Restriction)
                        dataSet.hasIecTrLicense = true;
                    if (ModuleLicense.GetLicenseLevel3() != ModuleLicense.Mil217Restriction.No_Restriction)
                        dataSet.hasMil217License = true;
                    if (ModuleLicense.GetLicenseLevel7() != ModuleLicense.MechanicalRestriction.No_Restrictions)
                        dataSet.hasMechanicalLicense = true;
                    if (ModuleLicense.GetLicenseLevel8() != ModuleLicense.Sn29500Restriction.No_Restriction)
                        dataSet.hasSn29500License = true;
                    if (ModuleLicense.GetLicenseLevel2() != ModuleLicense.TelcordiaRestriction.No_Restricion)
                        dataSet.hasTelcordiaLicense = true;


                    dataSet.PopulateTables(StartupManager.GetCurrentProject());

                    object[] args = new object[] { dataSet };

                    bool worked = (bool)method.Invoke(objectVar, args);

                    // Tables are saved only when the plugin is writable and RunCode reports
                    // success. The refresh calls follow the save so the views show the new project
                    // data, and the diagram is laid out before it is redrawn.
                    if (!readOnly)
                    {
                        if (worked)
                        {
                            dataSet.SaveTablesToProject(StartupManager.GetCurrentProject(), useIndicesForForeignKeys);

                            CodeRegistry.Refresh();
                            TreeViewBuilder.RefreshTreesWithFlag(true);
                            ChangeNotifier.RefreshGrids();
                            ChartPlotter.UpdateChart2();
                            DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.KeepView);
                            DiagramRenderer.RefreshDiagram();
                            DiagramRenderer.ParentForm.UpdateControls();
                        }
                    }

                    return errorMessages;
                }
                else
                {
                    return errorMessages;
                }
            }
            catch (Exception ex)
            {
                errorMessages = new string[1];
                errorMessages[0] = ex.Message;
                return errorMessages;
            }
        }

        /// <summary>
        /// Returns null when there is no image file or the load fails. A loaded image is cached, so
        /// later changes to imageFile are not picked up, while a failed load is retried on the next
        /// call.
        /// </summary>
        public Bitmap GetBitmap()
        {
            if (imageFile.Length == 0)
                return null;

            try
            {
                if (bitmap == null)
                {
                    bitmap = (Bitmap)Image.FromFile(imageFile);
                }
                return bitmap;
            }
            catch (Exception)
            {
            }
            
            return null;
        }

        /// <summary>
        /// Counts the CodeLanguage values, which is two.
        /// </summary>
        public static int GetNoCodeLanguages()
        {
            return Enum.GetValues(typeof(CodeLanguage)).Length;
        }

        /// <summary>
        /// Returns the translated display name, or an empty string for a value outside the enum's
        /// two members.
        /// </summary>
        public static string GetCodeLanguageText(CodeLanguage language)
        {
            if (language == CodeLanguage.CSHARP)
                return Translator.Translate("C Sharp");
            else if (language == CodeLanguage.VISUALBASIC)
                return Translator.Translate("Visual Basic");

            return "";
        }
    }
}
