/*
 * Loads a fixed set of UI images by string id, and lets a PNG of the same file name in an
 * "UpdateResource" folder beside the executable replace the copy embedded in the assembly.
 * ImageHelper is a lazily created singleton: Init registers each id/file pair, then loads them all
 * on one thread-pool task. ResourceImage.Load builds the embedded bitmap first and, when an
 * override file exists, swaps in one read from disk, keeping the embedded one if that read fails.
 * Bitmaps are frozen so UI-thread code can use them after the worker thread made them, and
 * QueryImage returns null until Init's task has completed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

#pragma warning disable 1591
#pragma warning disable 108

namespace Syvolio.UpdatePlugin
{
    /// <summary>
    /// Pairs a lookup id with a resource file name and holds the bitmap resolved for it; ResImage
    /// stays null until Load runs.
    /// </summary>
    internal class ResourceImage
    {
        public string Id { get; set; }
        public System.Windows.Media.Imaging.BitmapImage ResImage { get; set; }


        /// <summary>
        /// Bare file name, used both under the pack resource path and under the override folder.
        /// </summary>
        private string FileName;
        public ResourceImage(string id, string fileName)
        {
            Id = id;
            FileName = fileName;
        }


        public void Load()
        {
            // The override folder is resolved against the application base directory, not the
            // current working directory.
            var resourceConfigDir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateResource");
            var resourceUri = "pack://application:,,,/Syvolio.UpdatePlugin;Component/Resources/" + FileName;
            var cfgImgPath = System.IO.Path.Combine(resourceConfigDir, FileName);
            // The embedded image is built first so it can be passed to LoadImgAsync as the
            // fallback.
            ResImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(resourceUri));
            if (File.Exists(cfgImgPath))
            {
                // Blocks the calling thread until the disk read finishes; when reached from Init
                // that is a thread-pool thread.
                ResImage = LoadImgAsync(cfgImgPath, ResImage).Result;
            }
            // A frozen bitmap is read-only and can be used from threads other than the one that
            // created it, which the window needs because loading happens on a worker thread.
            ResImage.Freeze();
        }



        /// <summary>
        /// Reads the whole file into memory on a thread-pool task and returns the decoded bitmap,
        /// or defaultImg if any step throws; the exception is only written to the console.
        /// </summary>
        private async Task<BitmapImage> LoadImgAsync(string imgPath, BitmapImage defaultImg)
        {

            Func<BitmapImage> loadImage = () =>
                                          {
                                              try
                                              {
                                                  var bitmap = new BitmapImage();
                                                  // OnLoad decodes the image during EndInit, so the
                                                  // bitmap does not read the stream again later.
                                                  bitmap.CacheOption = BitmapCacheOption.OnLoad;
                                                  bitmap.StreamSource = new MemoryStream(File.ReadAllBytes(imgPath));
                                                  bitmap.BeginInit();
                                                  bitmap.UriSource = new Uri(imgPath, UriKind.Absolute);
                                                  bitmap.EndInit();
                                                  bitmap.Freeze();
                                                  return bitmap;
                                              }
                                              catch (Exception ex)
                                              {
                                                  Console.WriteLine(@"Load Image Exception:" + ex.Message + @", Image Path=" + imgPath);
                                                  return defaultImg;
                                              }
                                          };
            // Passing TaskScheduler.Default keeps the work on the thread pool even when the caller
            // runs under another scheduler.
            return await Task.Factory.StartNew(loadImage, new System.Threading.CancellationToken(), TaskCreationOptions.None, TaskScheduler.Default);
        }
    }


    internal class ImageHelper
    {
        /// <summary>
        /// Lazy creates the single instance on first access to Instance, and by default only one
        /// thread runs the factory.
        /// </summary>
        private static Lazy<ImageHelper> _lazy = new Lazy<ImageHelper>(() => new ImageHelper());
        public static ImageHelper Instance => _lazy.Value;

        /// <summary>
        /// Filled by Init and searched by QueryImage; entries are loaded in the order they are
        /// added.
        /// </summary>
        private readonly List<ResourceImage> _resData = new List<ResourceImage>();

        private ImageHelper()
        {
        }

        /// <summary>
        /// The returned task completes only after every registered image has been loaded, one after
        /// another, on a single worker task.
        /// </summary>
        public async Task Init()
        {
            _resData.Add(new ResourceImage("Res_UpdateBtnNormal", "update_btn_nor.png"));
            _resData.Add(new ResourceImage("Res_UpdateBtnHover", "update_btn_hover.png"));
            _resData.Add(new ResourceImage("Res_UpdateBtnPushed", "update_btn_pushed.png"));
            _resData.Add(new ResourceImage("Res_RetryBtnNor", "retry_btn_nor.png"));
            _resData.Add(new ResourceImage("Res_RetryBtnHover", "retry_btn_hover.png"));
            _resData.Add(new ResourceImage("Res_RetryBtnpushed", "retry_btn_pushed.png"));
            _resData.Add(new ResourceImage("Res_CloseBtn", "close_btn.png"));
            _resData.Add(new ResourceImage("Res_CloseBtnHover", "close_btn_hover.png"));
            _resData.Add(new ResourceImage("Res_CloseBtnPushed", "close_btn_pushed.png"));
            _resData.Add(new ResourceImage("ResUpdateBk", "update_bk.png"));
            _resData.Add(new ResourceImage("ResNewVersionIcon", "new_version_icon.png"));
            _resData.Add(new ResourceImage("ResUpdateFinishedIcon", "update_finished_icon.png"));
            _resData.Add(new ResourceImage("ResIKnowBtnNormal", "i_know_btn_normal.png"));
            _resData.Add(new ResourceImage("ResIKnowBtnHover", "i_know_btn_hover.png"));
            _resData.Add(new ResourceImage("ResIKnowBtnPushed", "i_know_btn_pushed.png"));
            await Task.Factory.StartNew(() =>
                                        {
                                            foreach (var data in _resData)
                                            {
                                                data.Load();
                                            }
                                        }, new System.Threading.CancellationToken(), TaskCreationOptions.None, TaskScheduler.Default);
        }


        /// <summary>
        /// Exact, case-sensitive linear search; an unknown id gives null rather than an exception,
        /// and the first entry with a matching id wins.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage QueryImage(string id)
        {
            if (_resData.Exists(x => x.Id == id) == false)
                return null;
            return _resData.Find(x => x.Id == id).ResImage;
        }
    }
}
