/*
 * Reads and builds gateway Message objects. Each Try method checks the message's title, chapter
 * count and paragraph layout, and returns false with default outputs when the shape does not
 * match; CreateExchangeRequest builds a new message with an empty body. The extension methods edit
 * a message in place. They find the first chapter of a category, or append a new one, then replace
 * or append paragraphs. GetFirstChapterOfCategory and GetFirstParagraphWithKey do the lookups for
 * these setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// One entry decoded by TryGetDownloadRequests from the same paragraph index in each of the
    /// message's three chapters.
    /// </summary>
    public class DownloadRequest
    {
        public Guid SourceUserID { get; set; }
        public Guid TransferID { get; set; }
        public Guid ExportPlugin { get; set; }
    }

    public static class MessageTools
    {
        /// <summary>
        /// Reads only the body, not the message title. Returns true when the body has exactly one
        /// chapter that is either DatabaseRestore (complete is true, lists empty) or DatabaseChange
        /// (lists filled from the MaterialID and SectionID paragraphs). Any other shape, or a null
        /// message, returns false.
        /// </summary>
        public static bool TryGetDatabaseChanges(Message msg, out bool complete, out List<Guid> changedMaterials, out List<Guid> changedSections)
        {
            bool returner = false;
            complete = false;
            changedMaterials = new List<Guid>();
            changedSections = new List<Guid>();
            if (msg != null && msg.Body.Count == 1)
            {
                Message.Chapter firstBody = msg.Body[0];
                if (firstBody.Title == Message.Chapter.Category.DatabaseRestore)
                {
                    complete = true;
                    returner = true;
                }
                else if (firstBody.Title == Message.Chapter.Category.DatabaseChange)
                {
                    // Each paragraph value is rendered with ToString and parsed as a Guid. If any
                    // parse throws, the exception is swallowed and the method returns false, but
                    // the lists keep the Guids added before the failing paragraph.
                    try
                    {
                        // Paragraphs with keys other than MaterialID or SectionID are ignored.
                        foreach (Message.Chapter.IParagraph paragraph in firstBody.Paragraphs)
                        {
                            if (paragraph.Key == Message.Chapter.ParagraphKey.MaterialID)
                            {
                                changedMaterials.Add(new Guid(paragraph.Value.ToString()));
                            }
                            else if (paragraph.Key == Message.Chapter.ParagraphKey.SectionID)
                            { 
                                changedSections.Add(new Guid(paragraph.Value.ToString()));
                            }
                        }
                        returner = true;
                    }
                    catch { }
                }
            }
            return returner;
        }

        /// <summary>
        /// Expects one chapter holding one paragraph whose value is a fraction. For example, "0.42"
        /// gives 42, and 0.999 gives 99 because the int cast truncates. If the parse fails, pctLd
        /// is 0, so percentage stays 0 and the method returns false.
        /// </summary>
        public static bool TryGetDatabasePercentageLoaded(Message msg, out int percentage)
        {
            bool returner = false;
            percentage = 0;
            if (msg.Title == Message.Header.NotifyDatabaseIsChanging
                && msg.Body.Count == 1)
            {
                Message.Chapter firstBody = msg.Body[0];
                if (firstBody.Paragraphs.Count == 1)
                { 
                    Message.Chapter.IParagraph paragraph = firstBody.Paragraphs[0];
                    double pctLd;
                    // Double.TryParse uses the current culture, so the decimal separator must
                    // match how the value's ToString rendered it.
                    returner = Double.TryParse(paragraph.Value.ToString(), out pctLd);
                    percentage = (int)(100 * pctLd);
                }
            }
            return returner;
        }
        public static bool TryGetDatabaseStatus(Message msg, out DatabaseChangeStatus status)
        {
            status = DatabaseChangeStatus.Incomplete;
            // Each shape check returns false before any value is read, leaving status at
            // Incomplete.
            if (msg.Title != Message.Header.NotifyDatabaseStatusChanged)
            {
                return false;
            }
            if (msg.Body.Count != 1)
            {
                return false;
            }
            Message.Chapter firstBody = msg.Body[0];
            if (firstBody.Paragraphs.Count != 1)
            {
                return false;
            }
            Message.Chapter.IParagraph paragraph = firstBody.Paragraphs[0];

            object param = paragraph.Value;
            try 
            {
                // Enum.Parse is case-sensitive and accepts a member name or a numeric string. Any
                // exception from it, or from a null value, becomes a false result.
                status = (DatabaseChangeStatus)Enum.Parse(typeof(DatabaseChangeStatus), param.ToString());
                return true;
            }
            catch
            {
                return false;
            }
            
        }
        /// <summary>
        /// Body chapter 0 supplies source user IDs, chapter 1 transfer IDs, and chapter 2 export
        /// plugin IDs, matched by paragraph index. With three chapters of equal length, zero
        /// paragraphs each gives true and an empty list.
        /// </summary>
        public static bool TryGetDownloadRequests(Message msg, out List<DownloadRequest> requests)
        {
            bool returner = false;
            requests = new List<DownloadRequest>();
            if (msg.Body.Count == 3 &&
                msg.Body[0].Paragraphs.Count == msg.Body[1].Paragraphs.Count &&
                msg.Body[1].Paragraphs.Count == msg.Body[2].Paragraphs.Count)
            {
                for (int i = 0; i < msg.Body[0].Paragraphs.Count; ++i)
                {
                    // Each Value must be a boxed Guid. Unlike the other readers, these casts are
                    // not inside a try, so a different value type throws out of the method.
                    DownloadRequest request = new DownloadRequest()
                    {
                        SourceUserID = (Guid)msg.Body[0].Paragraphs[i].Value,
                        TransferID = (Guid)msg.Body[1].Paragraphs[i].Value,
                        ExportPlugin = (Guid)msg.Body[2].Paragraphs[i].Value,
                    };
                    requests.Add(request);
                }
                returner = true;
            }
            return returner; 
        }

        public static Message CreateExchangeRequest(Guid fromClientID, HostType fromHostType,
            Guid toClientID, HostType toHostType, string toUserName = "@Me")
        {
            Message msg = new Message()
            {
                Title = Message.Header.ExchangeRequest,
                From = new Message.Address()
                {
                    UserName = "@Me",
                    ClientID = fromClientID,
                    HostType = fromHostType,
                },
                To = new Message.Address()
                {
                    UserName = toUserName,
                    ClientID = toClientID,
                    HostType = toHostType,
                }
            };
            return msg;
        }

        #region Convenience

        /// <summary>
        /// Replaces only the Other paragraphs of the first ModelInformation chapter; paragraphs
        /// with other keys stay. Arguments {"a","b"} become two paragraphs with OtherKey "1" and
        /// "2". An empty array just clears the Other paragraphs.
        /// </summary>
        public static void SetModelInformation(this Message msg, string[] arguments)
        {
            Message.Chapter mic = GetFirstChapterOfCategory(msg, Message.Chapter.Category.ModelInformation);
            if (mic == null)
            {
                mic = new Message.Chapter() { Title = Message.Chapter.Category.ModelInformation };
                msg.Body.Add(mic);
            }
            RemoveParagraphsWithKey(mic, Message.Chapter.ParagraphKey.Other);
            for (int i = 0; i < arguments.Length; ++i)
            {
                mic.Paragraphs.Add(new Message.Chapter.Paragraph<string>()
                {
                    Key = Message.Chapter.ParagraphKey.Other,
                    OtherKey = ((i + 1).ToString()),
                    Content = arguments[i],
                });
            }
        }

        /// <summary>
        /// The first ModelInformation chapter is created if absent. Any earlier SourcePath
        /// paragraphs are removed, so exactly one remains.
        /// </summary>
        public static void SetModelSourcePath(this Message msg, string sourcePath)
        {
            Message.Chapter mic = GetFirstChapterOfCategory(msg, Message.Chapter.Category.ModelInformation);
            if (mic == null)
            {
                mic = new Message.Chapter() { Title = Message.Chapter.Category.ModelInformation };
                msg.Body.Add(mic);
            }
            RemoveParagraphsWithKey(mic, Message.Chapter.ParagraphKey.SourcePath);
            mic.Paragraphs.Add(new Message.Chapter.Paragraph<string>()
            {
                Key = Message.Chapter.ParagraphKey.SourcePath,
                Content = sourcePath,
            });
           
        }

        /// <summary>
        /// Reuses the first PluginID paragraph of the first ExportAction chapter when one exists,
        /// otherwise adds a Paragraph&lt;Guid&gt;. The ID is assigned through IParagraph.Value,
        /// which casts to the paragraph's content type.
        /// </summary>
        public static void SetExportPlugin(this Message msg, Guid exportPluginID)
        {
            Message.Chapter echap = GetFirstChapterOfCategory(msg, Message.Chapter.Category.ExportAction);
            Message.Chapter.IParagraph epara = null;
            if (echap == null)
            {
                echap = new Message.Chapter() { Title = Message.Chapter.Category.ExportAction };
                msg.Body.Add(echap);
            }
            else
            {
                epara = GetFirstParagraphWithKey(echap, Message.Chapter.ParagraphKey.PluginID);
            }
            if (epara == null)
            {
                epara = new Message.Chapter.Paragraph<Guid>()
                {
                    Key = Message.Chapter.ParagraphKey.PluginID,
                };
                echap.Paragraphs.Add(epara);
            }
            epara.Value = exportPluginID;           
        }

        /// <summary>
        /// Looks up and updates the PluginID paragraph the same way as SetExportPlugin. The import
        /// parameters are appended as given, with no check for duplicates, on every call.
        /// </summary>
        public static void SetImportPlugin(this Message msg, Guid importPluginID, List<Message.Chapter.IParagraph> importParameters, bool autoStart = false)
        {
            Message.Chapter ichap = GetFirstChapterOfCategory(msg, Message.Chapter.Category.ImportAction);
            Message.Chapter.IParagraph ipara = null;
            if (ichap == null)
            {
                ichap = new Message.Chapter() { Title = Message.Chapter.Category.ImportAction };
                msg.Body.Add(ichap);
            }
            else
            {
                ipara = GetFirstParagraphWithKey(ichap, Message.Chapter.ParagraphKey.PluginID);
            }
            if (ipara == null)
            {
                ipara = new Message.Chapter.Paragraph<Guid>()
                {
                    Key = Message.Chapter.ParagraphKey.PluginID,
                };
                ichap.Paragraphs.Add(ipara);
            }
            ipara.Value = importPluginID;
            if (importParameters != null)
            {
                foreach (Message.Chapter.IParagraph p in importParameters)
                {
                    ichap.Paragraphs.Add(p);
                }
            }
            // The AutoStart paragraph is only ever added. Calling again with true adds another
            // one, and calling with false does not remove an existing one.
            if (autoStart)
            {
                ichap.Paragraphs.Add(new Message.Chapter.Paragraph<bool>()
                {
                    Key = Message.Chapter.ParagraphKey.AutoStart,
                    Content = true,
                });
            }
        }

        /// <summary>
        /// Walks from the last chapter to the first, so RemoveAt only shifts chapters that have
        /// already been checked.
        /// </summary>
        public static void RemoveChaptersOfCategory(this Message msg, Message.Chapter.Category category)
        {
            int count = msg.Body.Count;
            while (count > 0)
            {
                Message.Chapter ch = msg.Body[--count];
                if (ch.Title == category)
                {
                    msg.Body.RemoveAt(count);
                }
            }
        }
        /// <summary>
        /// Linear scan that returns the first chapter with the category, or null when there is
        /// none.
        /// </summary>
        private static Message.Chapter GetFirstChapterOfCategory(this Message msg, Message.Chapter.Category category)
        {
            Message.Chapter retVal = null;
            bool done = false;
            int index = 0;
            while (!done && index < msg.Body.Count)
            {
                Message.Chapter ch = msg.Body[index++];
                if (ch.Title == category)
                {
                    retVal = ch;
                    done = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Backward walk for the same reason as RemoveChaptersOfCategory: removing at count leaves
        /// unvisited lower indexes unchanged.
        /// </summary>
        public static void RemoveParagraphsWithKey(this Message.Chapter ch, Message.Chapter.ParagraphKey key)
        {
            int count = ch.Paragraphs.Count;
            while (count > 0)
            {
                Message.Chapter.IParagraph para = ch.Paragraphs[--count];
                if (para.Key == key)
                {
                    ch.Paragraphs.RemoveAt(count);
                }
            }
        }

        /// <summary>
        /// Returns the first paragraph with the key, or null. Later duplicates are left untouched
        /// by the setters that use it.
        /// </summary>
        private static Message.Chapter.IParagraph GetFirstParagraphWithKey(this Message.Chapter ch, Message.Chapter.ParagraphKey key)
        {
            Message.Chapter.IParagraph retVal = null;
            bool done = false;
            int index = 0;
            while (!done && index < ch.Paragraphs.Count)
            {
                Message.Chapter.IParagraph para = ch.Paragraphs[index++];
                if (para.Key == key)
                {
                    retVal = para;
                    done = true;
                }
            }
            return retVal;
        }
        #endregion 
    }
}
