/*
 * Property-grid editor that opens a modal list for choosing the counters an ActionCopyCounters
 * action copies to. It offers each counter name except the action's source counter and preselects
 * the names already in the current CounterList. On OK it returns a new CounterList built from the
 * selection.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace Comfort
{
	public class ConfigItemArrayEditor : UITypeEditor
	{
		public override bool IsDropDownResizable
		{
			get { return true; }
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			// Any other property type or instance, a missing context or provider, or a cancelled
			// dialog returns value unchanged.
			if ( context != null && context.Instance != null && context.PropertyDescriptor != null &&
				context.PropertyDescriptor.PropertyType == typeof( CounterList ) && provider != null )
			{
				if ( context.Instance is ActionCopyCounters )
				{
					FormSelectCounters form = new FormSelectCounters();
					ActionCopyCounters action = (ActionCopyCounters)context.Instance;
					string[] counterNames = ConfigListItem.GetNameList( action.Configuration.Counters, false, true );
					List<string> selectedNames = new List<string>( ( (CounterList)value ).Names );
					foreach ( string counterName in counterNames )
					{
						if ( counterName != action.SourceCounterName )
						{
							form.ListBox.Items.Add( counterName );
							if ( selectedNames.Contains( counterName ) )
								form.ListBox.SelectedItems.Add( counterName );
						}
					}
					if ( form.ShowDialog() == DialogResult.OK )
					{
						string[] selectedCounterNames = new string[form.ListBox.SelectedItems.Count];
						form.ListBox.SelectedItems.CopyTo( selectedCounterNames, 0 );
						CounterList counterList = new CounterList( selectedCounterNames );
						value = counterList;
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Modal whenever there is an instance, even for properties that EditValue leaves alone.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			if ( context != null && context.Instance != null )
			{
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle( context );
		}
	}
}
