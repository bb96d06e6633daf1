// Stand-in for the activation user controls of the maker's activation library
// (Calbezo.ServerActivation), written from their callers (AppActivation/LicenseActivateForm*.cs).
// Each control takes what the user enters, sends its request through the licence client
// (ActivationContext), which always refuses, and reports the outcome through UpdateStatus.
using System;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.ServerActivation.Activation;

namespace Calbezo.ServerActivation
{
    /// <summary>
    /// The shared layout of the request controls: a prompt, an input box and a button.
    /// </summary>
    public class ControlRequest : UserControl
    {
        public delegate void ClearStatusEventHandler();

        public delegate void UpdateStatusEventHandler(string status);

        public event ClearStatusEventHandler ClearStatus;

        public event UpdateStatusEventHandler UpdateStatus;

        private Label prompt;

        private TextBox input;

        private Button send;

        private string operation;

        private TrustedStorageMode store;

        protected ControlRequest(string operation, string promptText, string buttonText)
        {
            this.operation = operation;
            this.prompt = new Label();
            this.input = new TextBox();
            this.send = new Button();
            base.SuspendLayout();
            this.prompt.Location = new Point(12, 16);
            this.prompt.Size = new Size(400, 20);
            this.prompt.Text = promptText;
            this.input.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.input.Location = new Point(12, 40);
            this.input.Size = new Size(400, 20);
            this.send.Location = new Point(12, 72);
            this.send.Size = new Size(120, 23);
            this.send.Text = buttonText;
            this.send.UseVisualStyleBackColor = true;
            this.send.Click += new EventHandler(this.send_Click);
            base.Controls.Add(this.prompt);
            base.Controls.Add(this.input);
            base.Controls.Add(this.send);
            base.Size = new Size(430, 110);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LoadData(TrustedStorageMode store)
        {
            this.store = store;
            this.input.Text = "";
        }

        protected void SetOperation(string operation)
        {
            this.operation = operation;
        }

        private void send_Click(object sender, EventArgs e)
        {
            if (this.ClearStatus != null)
            {
                this.ClearStatus();
            }
            this.Report(this.operation + "...\r\n");
            string message;
            ActivationContext.SendRequest(this.operation, this.input.Text.Trim(), this.store, out message);
            this.Report(message);
        }

        private void Report(string status)
        {
            if (this.UpdateStatus != null)
            {
                this.UpdateStatus(status);
            }
        }
    }

    public class ControlWebActivate : ControlRequest
    {
        public ControlWebActivate() : base("Activate over the web", "Activation ID:", "Activate")
        {
        }
    }

    public class ControlFileActivate : ControlRequest
    {
        public ControlFileActivate() : base("Activate from file", "Activation response file:", "Process file")
        {
        }
    }

    public class ControlShortCodeActivate : ControlRequest
    {
        public ControlShortCodeActivate() : base("Activate by short code", "Activation short code:", "Activate")
        {
        }
    }

    public class ControlWebReturn : ControlRequest
    {
        public ControlWebReturn() : base("Return over the web", "License ID to return:", "Return")
        {
        }
    }

    public class ControlFileReturn : ControlRequest
    {
        public ControlFileReturn() : base("Return to file", "Return request file:", "Write request")
        {
        }
    }

    public class ControlWebRepair : ControlRequest
    {
        public ControlWebRepair() : base("Repair over the web", "License ID to repair:", "Repair")
        {
        }
    }

    public class ControlFileRepair : ControlRequest
    {
        public ControlFileRepair() : base("Repair from file", "Repair response file:", "Process file")
        {
        }
    }

    /// <summary>
    /// Serves both the return and the repair short-code pages; LoadData says which.
    /// </summary>
    public class ControlShortCodeReturnRepair : ControlRequest
    {
        public ControlShortCodeReturnRepair() : base("Return by short code", "Short code:", "Send")
        {
        }

        public void LoadData(bool repair, TrustedStorageMode store)
        {
            this.SetOperation(repair ? "Repair by short code" : "Return by short code");
            this.LoadData(store);
        }
    }

    /// <summary>
    /// Shows the licences held in the trusted storage.
    /// </summary>
    public class ControlStatus : UserControl
    {
        private TextBox status;

        public ControlStatus()
        {
            this.status = new TextBox();
            base.SuspendLayout();
            this.status.Dock = DockStyle.Fill;
            this.status.Multiline = true;
            this.status.ReadOnly = true;
            base.Controls.Add(this.status);
            base.Size = new Size(430, 110);
            base.ResumeLayout(false);
        }

        public void LoadData(TrustedStorageMode store)
        {
            this.status.Text = ActivationContext.GetTrustedStorageStatus(store);
        }
    }
}
