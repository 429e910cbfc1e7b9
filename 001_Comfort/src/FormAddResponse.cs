/*
 * Dialog that creates a new Response for the configuration. The constructor picks the first free
 * response number and shows the new response in the property grid. Grid events supply the list of
 * free numbers, attach a duplicate-name validator, hide Fixed and make Number read-only. OK is
 * enabled only while the name is non-empty, and the caller reads the result through GetResponse.
 */
namespace Comfort
{
	using System.Windows.Forms;
	using VisualHint.SmartPropertyGrid;
	using System.Collections.Generic;

	public class FormAddResponse : Form
	{
		private System.ComponentModel.IContainer components = null;
		private Button buttonOK;
		private Button buttonCancel;
		private ComfortPropertyGrid comfortPropertyGrid1;
		private Configuration configuration;
		private Response response;

		public FormAddResponse(Configuration configuration)
		{
			this.configuration = configuration;
			InitializeComponent();
			
            Text = SR.GetString("AddNewResponse");
			response = new Response();
			response.Parent = configuration;
			response.Name = "";
            // Walks responses in list order, expecting them sorted by Number. Each response takes
            // ceil(ActionCodes.Count / BytesPerResponse) slots. With BytesPerResponse 4, response
            // 1 with 6 codes takes (6+3)/4 = 2 slots, giving candidate 3; if the next response is
            // numbered 5, the loop stops and 3 is used. A response with no codes takes zero slots.
            int firstAvailableResponseNumber = 1;
            int numItems;
            foreach (Response item in configuration.Responses)
            {
                if (item.Number > firstAvailableResponseNumber) break;
                numItems = (item.ActionCodes.Count + configuration.BytesPerResponse - 1)
                    / configuration.BytesPerResponse;
                firstAvailableResponseNumber += numItems;
            }
			response.Number = firstAvailableResponseNumber;
			comfortPropertyGrid1.SelectedObject = response;
			AdjustUI();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.comfortPropertyGrid1 = new ComfortPropertyGrid(this.components);
			((System.ComponentModel.ISupportInitialize)(this.comfortPropertyGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(179, 225);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(272, 225);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// comfortPropertyGrid1
			// 
			this.comfortPropertyGrid1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.comfortPropertyGrid1.CommentsBackColor = System.Drawing.SystemColors.Info;
			this.comfortPropertyGrid1.CommentsHeight = 100;
			this.comfortPropertyGrid1.CommentsVisibility = true;
			this.comfortPropertyGrid1.Dock = System.Windows.Forms.DockStyle.Top;
			this.comfortPropertyGrid1.LabelColumnWidthRatio = 0.38636363636363635D;
			this.comfortPropertyGrid1.Location = new System.Drawing.Point(0, 0);
			this.comfortPropertyGrid1.Name = "comfortPropertyGrid1";
			this.comfortPropertyGrid1.NavigationKeyMode = VisualHint.SmartPropertyGrid.PropertyGrid.NavigationKeyModes.Inside;
			this.comfortPropertyGrid1.ReadOnlyForeColor = System.Drawing.Color.SteelBlue;
			this.comfortPropertyGrid1.ReadOnlyVisual = VisualHint.SmartPropertyGrid.PropertyGrid.ReadOnlyVisuals.SemiTransparent;
			this.comfortPropertyGrid1.Size = new System.Drawing.Size(527, 219);
			this.comfortPropertyGrid1.TabIndex = 2;
			this.comfortPropertyGrid1.Text = "comfortPropertyGrid1";
			this.comfortPropertyGrid1.ToolTipMode = VisualHint.SmartPropertyGrid.PropertyGrid.ToolTipModes.All;
			this.comfortPropertyGrid1.DisplayedValuesNeeded += new VisualHint.SmartPropertyGrid.PropertyGrid.DisplayedValuesNeededEventHandler(this.comfortPropertyGrid1_DisplayedValuesNeeded);
			this.comfortPropertyGrid1.PropertyCreated += new VisualHint.SmartPropertyGrid.PropertyGrid.PropertyCreatedEventHandler(this.comfortPropertyGrid1_PropertyCreated);
			this.comfortPropertyGrid1.PropertyChanged += new VisualHint.SmartPropertyGrid.PropertyGrid.PropertyChangedEventHandler(this.comfortPropertyGrid1_PropertyChanged);
			// 
			// FormAddResponse
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(527, 254);
			this.Controls.Add(this.comfortPropertyGrid1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAddResponse";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormAddResponse";
			((System.ComponentModel.ISupportInitialize)(this.comfortPropertyGrid1)).EndInit();
			this.ResumeLayout(false);
		}

		public Response GetResponse()
		{
			return response;
		}

		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			AdjustUI();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Picks the lowest unused NewResponseN, so if NewResponse1 and NewResponse2 exist the
			// name becomes NewResponse3.
			if (response.Name.Length == 0)
			{
				List<string> names = new List<string>(ConfigListItem.GetNameList(
					configuration.Responses.ToArray(), false, false));
				int numName = 1;
				while (names.Contains(string.Format("NewResponse{0}", numName.ToString()))) numName++;
				response.Name = string.Format("NewResponse{0}", numName.ToString());
			}
		}

		private void AdjustUI()
		{
			buttonOK.Enabled = (response.Name.Length > 0);
		}

		private void comfortPropertyGrid1_DisplayedValuesNeeded(object sender, DisplayedValuesNeededEventArgs e)
		{
			// Uses the same slot count as the constructor and lists every number in the gaps
			// before each response; for example, a response at 1 taking 2 slots followed by one at
			// 5 offers 3 and 4.
			if (e.PropertyEnum.Property.Name == "Number")
			{
				int nextAvailableResponseNumber = 1;
				List<object> availableResponseNumbers = new List<object>();
				int numItems;
				foreach (Response item in configuration.Responses)
				{
					while (item.Number > nextAvailableResponseNumber)
					{
						availableResponseNumbers.Add(nextAvailableResponseNumber++);
					}
					numItems = (item.ActionCodes.Count + configuration.BytesPerResponse - 1)
						/ configuration.BytesPerResponse;
					nextAvailableResponseNumber += numItems;
				}
                // Response.RESPONSE_SLOTS (2560) is exclusive, so the highest number offered is
                // 2559. If the responses already reach it, nothing is added here.
                while (nextAvailableResponseNumber < Response.RESPONSE_SLOTS)
                {
                    availableResponseNumbers.Add(nextAvailableResponseNumber++);
                }
				e.DisplayedValues = availableResponseNumbers.ToArray();
			}
		}

		private void comfortPropertyGrid1_PropertyCreated(object sender, PropertyCreatedEventArgs e)
		{
			if (e.PropertyEnum.Property.Name == SR.GetString("Name"))
			{
				ConfigListItem item = (ConfigListItem)comfortPropertyGrid1.SelectedObject;
				e.PropertyEnum.Property.Value.Validator =
					new PropertyValidatorNameDup(configuration, configuration.Responses, item.Number);
			}
			else if (e.PropertyEnum.Property.Name == SR.GetString("Fixed"))
			{
				comfortPropertyGrid1.ShowProperty(e.PropertyEnum, false);
			}
			else if (e.PropertyEnum.Property.Name == SR.GetString("Number"))
			{
				e.PropertyEnum.Property.Value.ReadOnly = true;
			}
		}

		private void comfortPropertyGrid1_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyEnum.Property.Name == "Description")
			{
				Response item = comfortPropertyGrid1.SelectedObject as Response;
				// Entering a description generates a name when none is set, which lets AdjustUI
				// enable OK.
				if (item.Name.Length == 0) item.AutoGenerateName();
			}
			AdjustUI();
		}
	}
}
