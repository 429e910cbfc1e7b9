/*
 * Property-grid editor that opens FormConditions as a modal dialog on a ResponseIf's condition
 * collection. It returns a new collection built from the form's list on OK, and the original value
 * on any other result.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;
using System.Xml.Serialization;

namespace Comfort
{
	public class ConditionsEditor : UITypeEditor
	{
		public ConditionsEditor()
		{
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null)
			{
				if (provider != null)
				{
					// This assumes the grid's instance is a ResponseIf and the value is a
					// ConditionCollection; any other type throws on the cast.
					ResponseIf responseIf = (ResponseIf)context.Instance;
					FormConditions form = new FormConditions(responseIf.Configuration);
					// The form edits a separate list, so a cancelled dialog leaves the original
					// collection untouched.
					form.Conditions = new List<ResponseCondition> ( ((ConditionCollection)value).ToArray() );
					if( form.ShowDialog() == DialogResult.OK)
					{
						ConditionCollection collection  = new ConditionCollection();
						collection.AddRange(form.Conditions.ToArray());
						value = collection;
					}
				}
			}
			return value;
		}
	
		/// <summary>
		/// Modal editing is offered only when there is an instance to edit; otherwise the base
		/// style applies.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{	
				return UITypeEditorEditStyle.Modal;
			}

			return base.GetEditStyle(context);
		}


	}
}
