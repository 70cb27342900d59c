/*
 * Loads icons, images and WAV sounds from the folders named in SysConstant.Path into three
 * dictionaries keyed by lowercased file name, all held by one lazily created shared instance.
 * Building that instance, through Instance or LoadData, runs the three loaders in turn. The static
 * getters then lowercase the requested name, look it up, and return null when it is unknown.
 * Sounds can be reloaded later with UpdateSounds, which disposes the cached streams first. Any
 * file that fails to read or decode is skipped without notice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Rensato.Jaltetia
{
    /// <summary>
    /// 콘솔 리소스 클래스
    /// </summary>
    public class SysResource
    {
        /// <summary>
        /// 리소스 인스턴스
        /// </summary>
        private static SysResource instance = null;

        /// <summary>
        /// 아이콘 리스트
        /// </summary>
        private Dictionary<string, Icon> iconList = null;

        /// <summary>
        /// 이미지 리스트
        /// </summary>
        private Dictionary<string, Bitmap> imageList = null;

        /// <summary>
        /// 사운드 리스트
        /// </summary>
        private Dictionary<string, MemoryStream> soundList = null;

        /// <summary>
        /// 생성자
        /// </summary>
        public SysResource()
        {
            // The dictionaries must exist before the loaders run, because each loader clears and
            // refills its own dictionary.
            iconList = new Dictionary<string, Icon>();
            imageList = new Dictionary<string, Bitmap>();
            soundList = new Dictionary<string, MemoryStream>();

            LoadIcons();
            LoadImages();
            LoadSounds();
        }

        /// <summary>
        /// Builds the shared instance and loads every resource on first access. All static getters
        /// go through here, so the first lookup pays the loading cost.
        /// </summary>
        public static SysResource Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SysResource();
                }
                return instance;
            }
        }

        /// <summary>
        /// 리소스 로딩
        /// </summary>
        public static void LoadData()
        {
            // Forces loading up front, for example at startup. If the instance already exists,
            // nothing is reloaded.
            if (instance == null)
            {
                instance = new SysResource();
            }
        }

        /// <summary>
        /// 사운드 업데이트
        /// </summary>
        public static void UpdateSounds()
        {
            // Reloads sounds only once the instance has been built. Before that the call does
            // nothing, and the first access loads sounds anyway.
            if (instance != null)
            {
                instance.LoadSounds();
            }
        }

        /// <summary>
        /// 이미지 조회
        /// </summary>
        /// <param name="filename">파일명</param>
        /// <returns>이미지</returns>
        public static Bitmap GetBitmapByName(string filename)
        {
            // Keys were stored lowercased, so a request for "Logo.PNG" finds a file named
            // logo.png. A null name throws at ToLower. The cached Bitmap itself is returned, so
            // every caller shares one object.
            if (Instance.imageList.ContainsKey(filename.ToLower()))
            {
                return Instance.imageList[filename.ToLower()];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 아이콘 조회
        /// </summary>
        /// <param name="filename">파일명</param>
        /// <returns>아이콘</returns>
        public static Icon GetIconByName(string filename)
        {
            // Works the same way as GetBitmapByName: the shared cached Icon is returned, not a
            // copy.
            if (Instance.iconList.ContainsKey(filename.ToLower()))
            {
                return Instance.iconList[filename.ToLower()];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 사운드 조회
        /// </summary>
        /// <param name="filename">파일명</param>
        /// <returns>사운드 스트림</returns>
        public static MemoryStream GetSoundStreamByName(string filename)
        {
            // Unlike the other getters, this returns a new stream over a copy of the cached bytes.
            // Each caller therefore has its own position, and disposing the returned stream leaves
            // the cache intact.
            if (Instance.soundList.ContainsKey(filename.ToLower()))
            {
                int LenArray = (int)Instance.soundList[filename.ToLower()].Length;
                byte[] tmp = new byte[LenArray];
                // The rewind is required because the previous copy's Read left the cached stream's
                // position at its end. Reading from there would copy no data.
                Instance.soundList[filename.ToLower()].Position = 0;
                Instance.soundList[filename.ToLower()].Read(tmp, 0, LenArray);
                MemoryStream fileMemory = new MemoryStream(tmp);
                tmp = null;
                return fileMemory;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 스트림 복사
        /// </summary>
        /// <param name="input">입력 스트림</param>
        /// <param name="output">출력 스트림</param>
        private static void CopyStream(Stream input, Stream output)
        {
            // Passes the whole input through as text. Disposing the reader and writer also closes
            // both underlying streams.
            using (StreamReader sr = new StreamReader(input))
            {
                using (StreamWriter sw = new StreamWriter(output))
                {
                    sw.Write(sr.ReadToEnd());
                }
            }
        }

        /// <summary>
        /// 아이콘 로딩
        /// </summary>
        private void LoadIcons()
        {
            // Only files directly in the icon folder are read, not files in subfolders.
            DirectoryInfo di = new DirectoryInfo(SysConstant.Path.IconFolder);

            if (di != null)
            {
                FileInfo[] files = di.GetFiles();

                iconList.Clear();

                if ((files != null) && (files.Length > 0))
                {
                    foreach (FileInfo fi in files)
                    {
                        // The extension comparison is case-sensitive, so a file named APP.ICO is
                        // not loaded.
                        if (fi.Extension == ".ico")
                        {
                            try
                            {
                                using (FileStream fs = File.OpenRead(fi.FullName))
                                {
                                    // The whole file is read into memory first, so the file handle
                                    // is released when this using block ends.
                                    int length = (int)fs.Length;
                                    byte[] bytes = new byte[length];
                                    fs.Read(bytes, 0, length);

                                    using (MemoryStream ms = new MemoryStream(bytes))
                                    {
                                        using (Icon original = new Icon(ms))
                                        {
                                            // The icon is cloned because the original depends on
                                            // the memory stream, which is disposed right after. If
                                            // two names lowercase to the same key, Add throws and
                                            // the catch skips the later file.
                                            iconList.Add(fi.Name.ToLower(), new Icon(original, new Size()));
                                        }
                                    }

                                    bytes = null;
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 이미지 로딩
        /// </summary>
        private void LoadImages()
        {
            DirectoryInfo di = new DirectoryInfo(SysConstant.Path.ImageFolder);

            if (di != null)
            {
                FileInfo[] files = di.GetFiles();

                imageList.Clear();

                // Each file is tested against all three extensions, so it is added at most once.
                // Matching is case-sensitive, so "photo.JPG" is skipped.
                string[] img_ext = new string[] { ".png", ".gif", ".jpg" };

                if ((files != null) && (files.Length > 0))
                {
                    foreach (FileInfo fi in files)
                    {
                        foreach (string img_sub in img_ext)
                        {
                            if (fi.Extension == img_sub)
                            {
                                try
                                {
                                    using (FileStream fs = File.OpenRead(fi.FullName))
                                    {
                                        int length = (int)fs.Length;
                                        byte[] bytes = new byte[length];
                                        fs.Read(bytes, 0, length);

                                        using (MemoryStream ms = new MemoryStream(bytes))
                                        {
                                            using (Image original = new Bitmap(ms))
                                            {
                                                // GDI+ needs a Bitmap's source stream for the
                                                // Bitmap's whole lifetime. Copying into a new Bitmap
                                                // drops that tie to the stream disposed after this
                                                // block.
                                                imageList.Add(fi.Name.ToLower(), new Bitmap(original));
                                            }
                                        }

                                        bytes = null;
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 사운드 로딩
        /// </summary>
        private void LoadSounds()
        {
            // The sound folder is created when missing, so GetFiles has a folder to read and the
            // list simply stays empty.
            if (Directory.Exists(SysConstant.Path.SoundFolder) == false)
            {
                Directory.CreateDirectory(SysConstant.Path.SoundFolder);
            }
            DirectoryInfo di = new DirectoryInfo(SysConstant.Path.SoundFolder);
            // If the folder still does not exist, the method returns before clearing anything, and
            // the previous sounds stay cached.
            if (!Directory.Exists(SysConstant.Path.SoundFolder)) return;
            if (di != null)
            {
                FileInfo[] files = di.GetFiles();


                // Cached streams are disposed before the clear, which lets UpdateSounds release
                // their memory on reload. Streams already handed out by GetSoundStreamByName are
                // separate copies and stay usable.
                if (soundList.Count > 0)
                {
                    foreach (KeyValuePair<string, MemoryStream> kv in soundList)
                    {
                        kv.Value.Close();
                        kv.Value.Dispose();
                    }
                }
                soundList.Clear();

                if ((files != null) && (files.Length > 0))
                {
                    foreach (FileInfo fi in files)
                    {
                        if (fi.Extension == ".wav")
                        {
                            try
                            {
                                using (FileStream fs = File.OpenRead(fi.FullName))
                                {

                                    int length = (int)fs.Length;
                                    byte[] bytes = new byte[length];
                                    fs.Read(bytes, 0, length);

                                    // This stream is deliberately kept open, because it lives in
                                    // the dictionary until the next reload disposes it. A
                                    // duplicate lowercased name makes Add throw, and that file is
                                    // skipped.
                                    MemoryStream ms = new MemoryStream(bytes, true);

                                    soundList.Add(fi.Name.ToLower(), ms);

                                    bytes = null;
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
            }
        }
    }
}
