/*
 * HiLift stores a lift's id, name, type, length, capacity, status and night-skiing values as
 * strings. From these it derives everything shown for a lift: an icon file name, winter and summer
 * text rows built from RESX labels, and a status colour looked up in the app resources. The
 * derived values are read-only, computed on each access and excluded from JSON, so only the raw
 * fields are serialised.
 */
using System;
using Xamarin.Forms;

namespace TorneVik.Toolkit
{
    public class HiLift : ViewModelBase
    {
        //objekt lift
        /*
         * id - identifikator BodZaujmu
         * name - nazov BodZaujmu
         * type_code - kod typu vleku
         * type_text - text typu vleku
         * length - dlzka
         * capacity - kapacita
         * status_code - kod stavu vleku
         * status_text - text stavu vleku
         * nightskiing_code - kod nocneho lyzovania
         * nightskiing_text - text nocneho lyzovania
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

        string _Length;
        public string Length
        {
            get { return _Length; }
            set { SetProperty(ref _Length, value); }
        }

        /// <summary>
        /// Placed between the two capacity labels in TagRow1 and TagRowSummer2.
        /// </summary>
        string _Capacity;
        public string Capacity
        {
            get { return _Capacity; }
            set { SetProperty(ref _Capacity, value); }
        }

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
        /// Only the text form is shown, in TagRow2; nothing here reads the code.
        /// </summary>
        string _Nightskiing_code;
        public string Nightskiing_code
        {
            get { return _Nightskiing_code; }
            set { SetProperty(ref _Nightskiing_code, value); }
        }
        
        string _Nightskiing_text;
        public string Nightskiing_text
        {
            get { return _Nightskiing_text; }
            set { SetProperty(ref _Nightskiing_text, value); }
        }

        /// <summary>
        /// Builds the icon name from the type code, so Type_code "3" gives "lift3.png". The catch
        /// returns "lift1.png".
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string ImageSource 
        {
            get 
            {
                try
                {
                    return "lift" + this.Type_code + ".png";
                }
                catch 
                {
                    return "lift1.png";
                }
                
            }
            
        }

        /// <summary>
        /// Gives the length part (label + value + metre label), then the capacity part, with the
        /// value between its two capacity labels.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow1
        {
            get
            {
                return
                    (this.Length != null ? RESX.AppResources.txtLocPagePivotItem3LenghtLbl + this.Length + RESX.AppResources.txtLocPagePivotItem3MeterLbl : string.Empty) +
                    (this.Length != null ? ", " : string.Empty) +
                    (this.Capacity != null ? RESX.AppResources.txtLocPagePivotItem4CapacityLbl + this.Capacity + RESX.AppResources.txtLocPagePivotItem4CapacityLbl2 : string.Empty)
                    ;
            }
        }
        
        /// <summary>
        /// Gives the night-skiing label followed by the lowercased night-skiing text, or an empty
        /// string when that text is null.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRow2
        {
            get
            {
                return
                (this.Nightskiing_text != null ? RESX.AppResources.txtLocPagePivotItem3NightskiLbl + this.Nightskiing_text.ToLower() : string.Empty)
                ;
            }
        }
        /// <summary>
        /// The summer rows split the winter TagRow1 in two. This one holds only the length part,
        /// passed through string.Format unchanged.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRowSummer1
        {
            get
            {
                return
                    string.Format("{0}", 
                    (this.Length != null ? RESX.AppResources.txtLocPagePivotItem3LenghtLbl + this.Length + RESX.AppResources.txtLocPagePivotItem3MeterLbl : string.Empty)
                    );
            }
        }

        /// <summary>
        /// Holds only the capacity part, with the same labels as in TagRow1.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TagRowSummer2
        {
            get
            {
                return
                    string.Format("{0}", 
                    (this.Capacity != null ? RESX.AppResources.txtLocPagePivotItem4CapacityLbl + this.Capacity + RESX.AppResources.txtLocPagePivotItem4CapacityLbl2 : string.Empty)
                    );
            }
        }
        /// <summary>
        /// Status_code "2" or null maps to the App4Color resource, and any other code maps to
        /// App10Color; for example, Status_code "1" gives App10Color.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Xamarin.Forms.Color StatusColor
        {
            get
            {
                try
                {
                    return (this.Status_code != null && this.Status_code != "2" ? (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["App10Color"] : (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["App4Color"]);
                }
                catch
                {
                    // If the lookup or cast fails, the App4Color resource is read as the fallback.
                    return (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["App4Color"];
                }

            }

        }



    }
}
