/*
 * HiCam describes one camera (id, name, sea level and latest media) plus values derived for
 * display and search. Datum and Camera read the nested HiMedia on each access and turn any failure
 * into an empty or null result, while Search gives an accent-free lowercase name. To fill a bare
 * instance, set CameraId first and then call Get_Camera_Detail, which copies the matching camera's
 * data from the loaded app data.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace TorneVik.Toolkit
{
    public class HiCam : ViewModelBase
    {
        //objekt BodZaujmu
        /*
         * id - identifikator BodZaujmu
         * name - nazov BodZaujmu
         * sealevel - morska vyska
         * media - media subor
         */
        private string _Id;
        public string Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        private string _Sealevel;
        public string Sealevel
        {
            get { return _Sealevel; }
            set { SetProperty(ref _Sealevel, value); }
        }

        private HiMedia _Media;
        public HiMedia Media
        {
            get { return _Media; }
            set { SetProperty(ref _Media, value); }
        }

        /// <summary>
        /// Returns an empty string when neither media item exists or when Code.ParseDatetime
        /// throws.
        /// </summary>
        public string Datum
        {
            get
            {
                try
                {
                    if (Media == null) { return string.Empty; } 
                    else if (Media.Last_video == null) 
                    {
                        if (Media.Last_image == null) { return string.Empty; } 
                        else { return Code.ParseDatetime(Media.Last_image.Datetime); }
                    }
                    else { return Code.ParseDatetime(Media.Last_video.Datetime); }
                }
                catch { return string.Empty; }
            }
        }

        /// <summary>
        /// Lowercases Name first, then swaps each listed Slovak and Czech accented letter for its
        /// base letter, so "Ľš" becomes "ls" and a search typed without accents can match.
        /// </summary>
        public string Search { get { return this.Name.ToLower().Replace("ľ", "l").Replace("š", "s").Replace("č", "c").Replace("ť", "t").Replace("ž", "z").Replace("ý", "y").Replace("á", "a").Replace("í", "i").Replace("é", "e").Replace("ú", "u").Replace("ň", "n").Replace("ô", "o").Replace("ó", "o").Replace("ě", "e").Replace("ŕ", "r").Replace("ä", "a").Replace("ř", "r"); } }

        /// <summary>
        /// Returns null when there is no media or no last image, and also when Code.UniqueUri
        /// throws, because the exception is swallowed.
        /// </summary>
        public string Get_Camera()
        {
            string result = null;
            try
            {
                if (Media != null && Media.Last_image != null)
                {
                result = Code.UniqueUri(Media.Last_image.Link);
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Calls Get_Camera on every read, so the value is not cached.
        /// </summary>
        public string Camera { get { return Get_Camera(); } }

        private string _CameraId;
        /// <summary>
        /// Id of the camera to look up with Get_Camera_Detail.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string CameraId
        {
            get { return _CameraId; }
            set { SetProperty(ref _CameraId, value); }
        }

        /// <summary>
        /// Fills Id, Name, Sealevel and Media from the camera with CameraId in the loaded winter
        /// data, else in the summer data. An unknown id leaves the camera as it is.
        /// </summary>
        public Task Get_Camera_Detail()
        {
            // Nulls are skipped at each level, and the first camera whose Id equals CameraId wins.
            // Media is assigned by reference, so both instances then share the same HiMedia
            // object.
            HiCam found = new[] { Parametre.AppData, Parametre.AppDataSummer }
                .Where(w => w != null && w.Strediska != null)
                .SelectMany(s => s.Strediska)
                .Where(w => w != null && w.Loc_cams != null && w.Loc_cams.Cam != null)
                .SelectMany(s => s.Loc_cams.Cam)
                .FirstOrDefault(f => f != null && f.Id == CameraId);
            if (found != null)
            {
                Id = found.Id;
                Name = found.Name;
                Sealevel = found.Sealevel;
                Media = found.Media;
            }
            // The work is synchronous; the completed task only lets callers await it.
            return Task.CompletedTask;
        }

    }




}
