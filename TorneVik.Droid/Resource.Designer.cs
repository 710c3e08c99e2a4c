#pragma warning disable 1591

namespace TorneVik.Droid {
	/// <summary>Commodity class to access all the resources</summary>
	public partial class Resource {

		public partial class Styleable {

			private Styleable() {
			}
		}

		public partial class Xml {

			/// <summary>Resource XML file <c>XML/image_share_filepaths.xml</c></summary>
			public const int image_share_filepaths = 2131755008;

			/// <summary>Resource XML file <c>XML/standalone_badge.xml</c></summary>
			public const int standalone_badge = 2131755009;

			/// <summary>Resource XML file <c>XML/standalone_badge_gravity_bottom_end.xml</c></summary>
			public const int standalone_badge_gravity_bottom_end = 2131755010;

			/// <summary>Resource XML file <c>XML/standalone_badge_gravity_bottom_start.xml</c></summary>
			public const int standalone_badge_gravity_bottom_start = 2131755011;

			/// <summary>Resource XML file <c>XML/standalone_badge_gravity_top_start.xml</c></summary>
			public const int standalone_badge_gravity_top_start = 2131755012;

			/// <summary>Resource XML file <c>XML/standalone_badge_offset.xml</c></summary>
			public const int standalone_badge_offset = 2131755013;

			/// <summary>Resource XML file <c>XML/xamarin_essentials_fileprovider_file_paths.xml</c></summary>
			public const int xamarin_essentials_fileprovider_file_paths = 2131755014;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591
