using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TorneVik.Toolkit
{
    /// <summary>
    /// One parsed feed (winter or summer): its locations and the grouped lists the pages bind
    /// to. Grouped and Akvaparky are filled by LoadingPage and refilled by the search filters.
    /// </summary>
    public class HiFeed : ViewModelBase
    {
        //objekt Feed
        /*
         * strediska - zoznam stredisk
         * grouped - strediska zoskupene podla regionu
         * akvaparky - akvaparky zoskupene podla regionu
         * eventy - vsetky podujatia stredisk
         */
        ObservableCollection<HiLocation> _Strediska;
        public ObservableCollection<HiLocation> Strediska
        {
            get { return _Strediska; }
            set { SetProperty(ref _Strediska, value); }
        }

        ObservableCollection<Grouping<string, HiLocation>> _Grouped;
        [Newtonsoft.Json.JsonIgnore]
        public ObservableCollection<Grouping<string, HiLocation>> Grouped
        {
            get { return _Grouped; }
            set { SetProperty(ref _Grouped, value); }
        }

        ObservableCollection<Grouping<string, HiLocation>> _Akvaparky;
        [Newtonsoft.Json.JsonIgnore]
        public ObservableCollection<Grouping<string, HiLocation>> Akvaparky
        {
            get { return _Akvaparky; }
            set { SetProperty(ref _Akvaparky, value); }
        }

        /// <summary>
        /// Every event of every location, in feed order; empty when there are none.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public List<HiEvent> Eventy
        {
            get
            {
                if (this.Strediska == null)
                    return new List<HiEvent>();
                return this.Strediska
                    .Where(w => w != null && w.Loc_events != null && w.Loc_events.Event != null)
                    .SelectMany(s => s.Loc_events.Event)
                    .Where(w => w != null)
                    .ToList();
            }
        }
    }

    /// <summary>
    /// A group of a grouped list view: the items, with the header text in Key.
    /// </summary>
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public Grouping(K key, IEnumerable<T> items)
            : base(items)
        {
            Key = key;
        }
    }
}
