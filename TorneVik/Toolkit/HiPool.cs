/*
 * HiPool describes one pool: id, name, type, depths, water temperature, dimensions, area, status,
 * water type, shape and night swimming, each kept as a string as received. Two text rows and a
 * status colour are derived for display on each read and kept out of JSON. TagRow1 pairs
 * temperature with night swimming, TagRow2 pairs type with area, and StatusColor picks one of two
 * app colour resources from the status code.
 */
namespace TorneVik.Toolkit
{
    public class HiPool : ViewModelBase
    {
        //objekt Pool
        /*
         * id - identifikator BodZaujmu
         * name - nazov BodZaujmu
         * type_code - kod typu pool
         * type_text - text typu pool
         * depth_min - minimalna hlbka
         * depth_max - maximalna hlbka
         * temp - teplota vody
         * length - dlzka
         * width - sirka
         * diameter - priemer
         * area - plocha
         * status_code - kod stavu
         * status_text - text stavu
         * watertype_code - kod typu vody
         * watertype_text - text typu vody
         * shape_code - kod tvaru
         * shape_text - text tvaru
         * nightswimming_code - kod nocneho kupania
         * nightswimming_text - text nocneho kupania
         */
        string _Id;
        public string Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        string _Type_code;
        public string Type_code
        {
            get { return _Type_code; }
            set { SetProperty(ref _Type_code, value); }
        }

        string _Type_text;
        public string Type_text
        {
            get { return _Type_text; }
            set { SetProperty(ref _Type_text, value); }
        }

        /// <summary>
        /// Depths, length, width and diameter are stored but not used by any derived member here.
        /// </summary>
        string _Depth_min;
        public string Depth_min
        {
            get { return _Depth_min; }
            set { SetProperty(ref _Depth_min, value); }
        }
        string _Depth_max;
        public string Depth_max
        {
            get { return _Depth_max; }
            set { SetProperty(ref _Depth_max, value); }
        }
        /// <summary>
        /// Shown unchanged at the start of TagRow1, with no unit added.
        /// </summary>
        string _Temp;
        public string Temp
        {
            get { return _Temp; }
            set { SetProperty(ref _Temp, value); }
        }
        string _Length;
        public string Length
        {
            get { return _Length; }
            set { SetProperty(ref _Length, value); }
        }
        string _Width;
        public string Width
        {
            get { return _Width; }
            set { SetProperty(ref _Width, value); }
        }
        string _Diameter;
        public string Diameter
        {
            get { return _Diameter; }
            set { SetProperty(ref _Diameter, value); }
        }
        /// <summary>
        /// Raw text that may be "-", which TagRow2 treats the same as null.
        /// </summary>
        string _Area;
        public string Area
        {
            get { return _Area; }
            set { SetProperty(ref _Area, value); }
        }
        /// <summary>
        /// The code, not the text, drives StatusColor.
        /// </summary>
        string _Status_code;
        public string Status_code
        {
            get { return _Status_code; }
            set { SetProperty(ref _Status_code, value); }
        }
        string _Status_text;
        public string Status_text
        {
            get { return _Status_text; }
            set { SetProperty(ref _Status_text, value); }
        }
        /// <summary>
        /// Water type and shape keep code and text pairs; the display rows read neither.
        /// </summary>
        string _Watertype_code;
        public string Watertype_code
        {
            get { return _Watertype_code; }
            set { SetProperty(ref _Watertype_code, value); }
        }
        string _Watertype_text;
        public string Watertype_text
        {
            get { return _Watertype_text; }
            set { SetProperty(ref _Watertype_text, value); }
        }
        string _Shape_code;
        public string Shape_code
        {
            get { return _Shape_code; }
            set { SetProperty(ref _Shape_code, value); }
        }
        string _Shape_text;
        public string Shape_text
        {
            get { return _Shape_text; }
            set { SetProperty(ref _Shape_text, value); }
        }
        /// <summary>
        /// Only the night-swimming text reaches TagRow1; the code is not read.
        /// </summary>
        string _Nightswimming_code;
        public string Nightswimming_code
        {
            get { return _Nightswimming_code; }
            set { SetProperty(ref _Nightswimming_code, value); }
        }
        string _Nightswimming_text;
        public string Nightswimming_text
        {
            get { return _Nightswimming_text; }
            set { SetProperty(ref _Nightswimming_text, value); }
        }

        /// <summary>
        /// Joins temperature and night-swimming text with ", " only when both are set. Temp "26"
        /// with text "Yes" gives "26, Yes", and Temp alone gives "26" with no trailing comma.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow1
        {
            get
            {
                return
                    (this.Temp != null ? this.Temp : string.Empty) +
                    ((this.Temp != null && this.Nightswimming_text != null) ? ", " : string.Empty) +
                    (this.Nightswimming_text != null ? this.Nightswimming_text : string.Empty);
            }
        }

        /// <summary>
        /// Area counts as absent when it is null or "-", and then neither the comma nor the " m2"
        /// suffix is added. Type_text "Outdoor" with Area "250" gives "Outdoor, 250 m2", and Area
        /// "-" gives just "Outdoor".
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow2
        {
            get
            {
                return
                (this.Type_text != null ? this.Type_text : string.Empty) +
                ((this.Type_text != null && this.Area != null && this.Area != "-") ? ", " : string.Empty) +
                (this.Area != null && this.Area != "-" ? this.Area + " m2" : string.Empty)
                ;
            }
        }

        /// <summary>
        /// Here the code "3" or null selects App4Color and every other code selects App10Color,
        /// whereas HiLift makes the same split on "2".
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Xamarin.Forms.Color StatusColor
        {
            get
            {
                try
                {
                    return (this.Status_code != null && this.Status_code != "3" ? (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["App10Color"] : (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["App4Color"]);
                }
                catch
                {
                    // A failed lookup or cast falls back to reading App4Color.
                    return (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["App4Color"];
                }

            }

        }

    }
}
