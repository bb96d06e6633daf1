using System.Windows.Forms;
using System.Xml.Serialization;

partial class ProjectForm : Form {

    /// <summary>
    /// Allow label editing for the selected item unless it is a note
    /// </summary>
    private void rcmLabelsList_AfterSelect(object sender, TreeViewEventArgs e) {
        // Read SelectedNode rather than e.Node; a null node leaves editing enabled.
        TreeNode n = rcmLabelsList.SelectedNode;
        // enable labels as a default and disable the specific cases items
        rcmLabelsList.LabelEdit = true;
        if (n != null) {
            // Matching is on the node's Name key, not its visible Text, so renaming a note's label
            // cannot change this check.
            if (n.Name == "rbdBlockNote" || n.Name == "failureModelNote" || n.Name == "gateNote" || n.Name == "genericParameterNote"
                    || n.Name == "weibullSetNote" || n.Name == "growthSetNote" || n.Name == "ccfModelNote" || n.Name == "consequenceNote" || n.Name == "markovModelNote"
                    || n.Name == "pdBlockNote" || n.Name == "pdTaskNote" || n.Name == "pdDeratingNote" || n.Name == "primaryEventNote") {
                // LabelEdit is tree-wide, so it must be reset on every selection change.
                rcmLabelsList.LabelEdit = false;
            }
        }
    }
}
