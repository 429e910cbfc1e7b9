using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Comfort;

namespace ComfortExample
{
	/// <summary>
	/// The library's property-grid dialogs on a .cclx: add a response, select a page object's image; what they return is saved.
	/// </summary>
	partial class Program
	{
		[Command("add-response-dialog", "<file.cclx>")]
		static void AddResponseDialog(string[] args)
		{
			Configuration configuration = Load(args[0]);
			FormAddResponse form = new FormAddResponse(configuration);
			if (form.ShowDialog() != DialogResult.OK)
				return;
			Response response = form.GetResponse();
			configuration.Responses.Add(response);
			configuration.Responses.Sort((a, b) => a.Number.CompareTo(b.Number));
			Save(configuration, args[0]);
			Console.WriteLine("Response {0} {1}", response.Number, response.Name);
		}

		[Command("select-image", "<file.cclx> <page> <object>")]
		static void SelectImage(string[] args)
		{
			Configuration configuration = Load(args[0]);
			KT03Page page = FindKT03(configuration).Pages.Find(p => p.Name == args[1]);
			if (page == null)
				throw new Exception("No page " + args[1]);
			DrawObject drawObject = page.GraphicsList.DrawObjects[int.Parse(args[2])];
			// The object's first image property, edited as the page designer's grid edits it.
			PropertyDescriptor property = TypeDescriptor.GetProperties(drawObject).Cast<PropertyDescriptor>().FirstOrDefault(p => p.PropertyType == typeof(ImageObject));
			if (property == null)
				throw new Exception(drawObject.GetType().Name + " has no image");
			if (!Edit(drawObject, property.Name))
				return;
			Save(configuration, args[0]);
			ImageObject image = (ImageObject)property.GetValue(drawObject);
			Console.WriteLine("{0} {1}: {2} {3}, {4}%", drawObject.GetType().Name, property.Name, image.ImageFile, image.ImageSize, image.Resizeable ? image.Percent : 100);
		}
	}
}
