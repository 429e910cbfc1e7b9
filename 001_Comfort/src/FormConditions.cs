using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comfort
{
	/// <summary>
	/// Dialog to edit the conditions of an If: add, delete and edit each in the property grid.
	/// </summary>
	public class FormConditions : Form
	{
		private Configuration configuration;
		private List<ResponseCondition> conditions = new List<ResponseCondition>();
		private ListBox listBoxConditions;
		private ComfortPropertyGrid propertyGridCondition;

		public FormConditions(Configuration configuration)
		{
			this.configuration = configuration;
			listBoxConditions = new ListBox();
			listBoxConditions.Dock = DockStyle.Fill;
			listBoxConditions.SelectedIndexChanged += delegate { propertyGridCondition.SelectedObject = listBoxConditions.SelectedItem; };
			propertyGridCondition = new ComfortPropertyGrid();
			propertyGridCondition.Dock = DockStyle.Fill;
			propertyGridCondition.PropertyChanged += delegate { UpdateList(listBoxConditions.SelectedIndex); };
			Button buttonAdd = new Button();
			buttonAdd.Text = SR.GetString("Add");
			buttonAdd.Dock = DockStyle.Left;
			buttonAdd.Click += delegate
			{
				ResponseCondition condition = new ResponseCondition();
				condition.Configuration = configuration;
				conditions.Add(condition);
				UpdateList(conditions.Count - 1);
			};
			Button buttonDelete = new Button();
			buttonDelete.Text = SR.GetString("Delete");
			buttonDelete.Dock = DockStyle.Left;
			buttonDelete.Click += delegate
			{
				int index = listBoxConditions.SelectedIndex;
				if (index < 0)
					return;
				conditions.RemoveAt(index);
				UpdateList(Math.Min(index, conditions.Count - 1));
			};
			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add(listBoxConditions);
			split.Panel1.Controls.Add(buttonDelete);
			split.Panel1.Controls.Add(buttonAdd);
			split.Panel2.Controls.Add(propertyGridCondition);
			FormSelectEnOceanModule.AddDialogButtons(this, split, "Conditions");
			ClientSize = new System.Drawing.Size(640, 400);
		}

		public List<ResponseCondition> Conditions
		{
			get { return conditions; }
			set
			{
				conditions = new List<ResponseCondition>(value);
				foreach (ResponseCondition condition in conditions)
					condition.Configuration = configuration;
				UpdateList(conditions.Count > 0 ? 0 : -1);
			}
		}

		private void UpdateList(int selectedIndex)
		{
			listBoxConditions.Items.Clear();
			listBoxConditions.Items.AddRange(conditions.ToArray());
			listBoxConditions.SelectedIndex = selectedIndex;
		}
	}
}
