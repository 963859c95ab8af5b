// Stand-in for the VoxelBusters native plug-in's entry points: NPBinding (the device services),
// NPSettings (the billing products, read from the "NPSettings" XML resource) and the DebugPRO namespace.
using System.Xml;
using UnityEngine;

namespace VoxelBusters.NativePlugins {
	public static class NPBinding {
		public static readonly Billing Billing = new Billing();
		public static readonly NotificationService NotificationService = new NotificationService();
		public static readonly Sharing Sharing = new Sharing();
	}

	public static class NPSettings {
		public static readonly BillingSettings Billing = new BillingSettings();
	}

	public class BillingSettings {
		// <NPSettings><Product id="..." name="..." price="..."/>...</NPSettings>
		public BillingProduct[] Products {
			get {
				XmlDocument doc = new XmlDocument();
				doc.LoadXml((Resources.Load("NPSettings") as TextAsset).text);
				XmlNodeList nodes = doc.DocumentElement.SelectNodes("Product");
				BillingProduct[] products = new BillingProduct[nodes.Count];
				for (int i = 0; i < nodes.Count; i++) {
					XmlElement e = (XmlElement)nodes[i];
					products[i] = new BillingProduct { ProductIdentifier = e.GetAttribute("id"),
						Name = e.GetAttribute("name"), LocalizedPrice = e.GetAttribute("price") };
				}
				return products;
			}
		}
	}
}

namespace VoxelBusters.DebugPRO {
	internal static class DebugPROMarker {}
}
