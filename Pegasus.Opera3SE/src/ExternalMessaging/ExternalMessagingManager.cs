/*
 * Turns a control XML document plus named text and binary contents into queued message records (a
 * batch, its items, and their body and attachment contents) in the service database. It also
 * resends items, reports batch and item status, converts HTML to PDF and queues a single direct
 * email. Start must run first, because it sets the shared work folder that image extraction and
 * conversion write into. CreateMessages reads the batch-wide values, resolves the default body and
 * extracts its embedded images, then calls CreateMessageItem for each ToList child, collecting
 * errors per reference rather than stopping the batch. Sources in the XML carry five-character
 * prefixes ("cont:", "file:", "area:"); LocateFileByArea resolves them through configured file
 * areas, and CombineWithinFolder keeps the result inside the area folder.
 */
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Transformation;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Pegasus.Opera3SE.ExternalMessaging
{
    /// <summary>
    /// All members are static, so every caller shares _uniqueId, Stage and _imagesWorkPath.
    /// </summary>
    static class ExternalMessagingManager
    {
        /// <summary>
        /// Counter that names each conversion's temporary folder. It is guarded by _lockUniqueId
        /// and wraps from 99999999 back to 0, so the formatted name always stays eight digits.
        /// </summary>
        private static long _uniqueId = 0;
        static object _lockUniqueId = new object();

        /// <summary>
        /// Label of the step in progress, appended in parentheses to error texts. CreateMessages
        /// and CreateMessageItem both overwrite it, so it reflects the most recent step of any
        /// call.
        /// </summary>
        private static string _stageValue;
        private static string Stage { get { return _stageValue; } set { _stageValue = value; } }
        /// <summary>
        /// Set only by Start; until then it is null, and Path.Combine in ConvertHtmlToPdf throws on
        /// it.
        /// </summary>
        static string _imagesWorkPath;

        internal static void Start()
        {
            // The work folder is the "Temp\EM" folder under the configured fixed data path.
            _imagesWorkPath = Path.Combine(Opera3SE.Configuration.ConfigurationManager.Opera.GetFixedDataPath(), "Temp\\EM");
            Utils.SafeCreateDirectory(_imagesWorkPath);
            // The transformer and the message utilities receive the same folder, so image files
            // written here by ExtractImgsFromHTML are visible to both before messaging is enabled.
            BackgroundTransformer.EnableTransformations(_imagesWorkPath);
            MessageUtilities.SetWorkPath(_imagesWorkPath);
            BackgroundMessenger.EnableMessaging();
        }

        /// <summary>
        /// On success MessageText holds just the batch id. Otherwise it holds the batch id followed
        /// by each error as "reference,text", all joined by "|". For example, a control document
        /// that fails to parse gives "-1|,&lt;parser message&gt; (Loading control XML)", because
        /// batchId keeps its initial value and batch-level errors have an empty reference.
        /// </summary>
        internal static SimpleMessage CreateMessages(string controlXML, Dictionary<string, string> contents, Dictionary<string, byte[]> binaryContents = null)
        {
            SimpleMessage response = new SimpleMessage() { Success = false };
            char[] commaDelimiter = new char[] { ',' };
            int batchId = -1;
            XmlDocument doc = new XmlDocument();
            List<CreationError> creationErrors = new List<CreationError>();

            Stage = "Loading control XML";
            try
            {
                doc.LoadXml(controlXML);

                Stage = "Reading control XML main values";
                string tempTransport = doc.TrapSelectSingleNode("/Control/Transport").InnerText;
                string transportOverride = doc.SelectSingleNode("/Control/TransportOverride")?.InnerText;
                string priority = doc.TrapSelectSingleNode("/Control/Priority").InnerText;
                // Retain is optional and defaults to 32 days. Values outside 1 to 10000, or
                // non-numeric text, throw and are reported through the catch below with the
                // current Stage.
                int retainDays = int.Parse(doc.SelectSingleNode("/Control/Retain")?.InnerText ?? "32"); if (retainDays < 1 | retainDays > 10000) throw new Exception("Retain days is out of range");

                // Comma list of substitution tags whose values are decrypted before merging. Empty
                // entries are dropped, so "A,,B" gives the two tags A and B.
                List<string> decryptTags = (doc.SelectSingleNode("/Control/Decrypt")?.InnerText ?? string.Empty).Split(commaDelimiter, StringSplitOptions.RemoveEmptyEntries).ToList();

                string tempWhen = doc.TrapSelectSingleNode("/Control/When").InnerText;
                // "ASAP" and any "user:" value hold until now. Any other value must match
                // dd/MM/yyyy HH:mm:ss exactly under the invariant culture, or ParseExact throws.
                DateTime whenTime = tempWhen == "ASAP" | tempWhen.StartsWith("user:") ? DateTime.Now : DateTime.ParseExact(tempWhen, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                // The full "user:" text is kept and stored as each item's HoldOther; it is null
                // for every other When value.
                string whenOther = tempWhen.StartsWith("user:") ? tempWhen : null;

                string tempSubject = doc.TrapSelectSingleNode("/Control/Subject").InnerText;

                string tempSenderOrigin = doc.TrapSelectSingleNode("/Control/Sender/Origin").InnerText;
                string tempSenderAdd = doc.TrapSelectSingleNode("/Control/Sender/Add").InnerText;
                string tempSenderDis = doc.TrapSelectSingleNode("/Control/Sender/Display").InnerText;

                // SystemNumber and CompanyCode are optional and only feed file-area resolution in
                // LocateFileByArea.
                int? systemNumber = doc.SelectSingleNode("/Control/SystemNumber") == null ? (int?)null : int.Parse(doc.SelectSingleNode("/Control/SystemNumber").InnerText);
                string companyCode = doc.SelectSingleNode("/Control/CompanyCode")?.InnerText;

                XmlNode tempBodyNode = doc.TrapSelectSingleNode("/Control/Body");
                // The type, source and merge attributes are required here; a missing one throws
                // with the attribute and node name.
                string tempBodyType = tempBodyNode.TrapGetAttribute("type").ToLower();
                string tempBodySource = tempBodyNode.TrapGetAttribute("source");
                string tempBodyMerge = tempBodyNode.TrapGetAttribute("merge");

                // This check returns before any database work, so no batch is created, and the
                // text carries no batch id.
                if (tempSenderAdd == string.Empty)
                {
                    response.MessageText = "Sender address is required.";
                    return response;
                }

                Stage = "Getting body text";
                string tempBodyText = tempBodyNode.InnerText;
                // A "cont:" or "file:" source replaces the inline body text; any other source
                // keeps the inner text.
                DetermineBodyText(contents, systemNumber, companyCode, tempBodySource, ref tempBodyText);

                Stage = "Extracting embedded images from body text";
                // Body images become "cid:" references, and every entry in contents is rewritten
                // in place with file references, so later "cont:" lookups see the rewritten HTML.
                ProcessImages(contents, ref tempBodyText);

                Stage = "Opening database";
                using (var context = Opera3SE.EF.EFManager.GetServiceCoreContext())
                {
                    // With change detection off, every entity below is given EntityState.Added
                    // explicitly, so it is still inserted by SaveChanges.
                    context.Configuration.AutoDetectChangesEnabled = false; // performance

                    Stage = "Creating messageBatch";
                    var messageBatch = new MessageBatch();
                    messageBatch.Origin = tempSenderOrigin;
                    messageBatch.SenderAddress = tempSenderAdd;
                    messageBatch.SenderDisplay = tempSenderDis;
                    messageBatch.Transport = tempTransport;
                    messageBatch.TransportSettingsOverride = transportOverride;
                    messageBatch.CreatedDate = DateTime.Now;
                    // Expiry is creation time plus retainDays; with the default of 32 it is 32
                    // days ahead.
                    messageBatch.ExpiryDate = DateTime.Now.AddDays(retainDays);
                    messageBatch.Priority = priority;
                    context.MessageBatches.Add(messageBatch);
                    context.Entry(messageBatch).State = EntityState.Added;

                    batchId = messageBatch.MessageBatchId;
                    
                    Stage = "Adding common attachments";
                    // Binary contents attach once to the batch rather than to each item, so all
                    // recipients share them.
                    if (binaryContents != null)
                        foreach (var kvp in binaryContents)
                        {
                            var messageContent = new MessageBatchContent();
                            messageContent.MessageBatch = messageBatch;
                            messageContent.Name = kvp.Key;
                            messageContent.Content = kvp.Value;
                            context.MessageBatchContents.Add(messageContent);
                            context.Entry(messageContent).State = EntityState.Added;
                        }
                    
                    Stage = "Processing ToList";
                    var nodToList = doc.TrapSelectSingleNode("/Control/ToList");
                    // Each child of ToList is one recipient entry. CreateMessageItem records its
                    // own failures in creationErrors, so one bad entry does not stop the rest.
                    foreach (XmlNode nodTo in nodToList.ChildNodes)
                        CreateMessageItem(creationErrors, contents, whenTime, whenOther, tempSubject, tempBodyType, tempBodySource, tempBodyMerge, tempBodyText,
                            context, messageBatch, nodTo, decryptTags, systemNumber, companyCode);

                    Stage = "Saving data";
                    // A single SaveChanges writes the batch, its contents and every surviving
                    // item. If it throws, EF rolls the whole save back and the error is reported
                    // with the "Saving data" stage.
                    context.SaveChanges();

                    Stage = "Recalculating messageBatch counts";
                    // The recalculation runs SQL on its own context against saved rows, so it must
                    // come after SaveChanges.
                    RecalcMessageBatch(messageBatch.MessageBatchId);
                    // The id is read again after saving so that the response carries the value the
                    // batch holds once SaveChanges has run.
                    batchId = messageBatch.MessageBatchId;
                }
            }
            catch (Exception ex)
            {
                // Any exception outside CreateMessageItem's own handlers lands here with an empty
                // reference and the step that was running.
                creationErrors.Add(new CreationError(string.Empty, $"{ex.Message} ({Stage})"));
            }

            // CreationError.ToString yields "reference,text", so the errors join into
            // "ref1,text1|ref2,text2".
            string body = string.Join("|", creationErrors);
            if (string.IsNullOrEmpty(body))
            {
                response.Success = true;
                response.MessageText = $"{batchId}";
            }
            else
            {
                response.MessageText = $"{batchId}|{body}";
            }

            return response;
        }

        /// <summary>
        /// A source of "cont:Body1" takes contents["Body1"] and throws KeyNotFoundException if that
        /// key is absent. A "file:area:name" source reads the whole file as text. Any other source
        /// leaves the ref text untouched.
        /// </summary>
        static void DetermineBodyText(Dictionary<string, string> contents, int? systemNumber, string companyCode, string tempBodySource, ref string defaultBodyText)
        {
            if (IsContentPath(tempBodySource)) defaultBodyText = contents[tempBodySource.Substring(5)];
            if (IsFilePath(tempBodySource))
            {
                string filepath = LocateFileByArea(tempBodySource, systemNumber, companyCode);
                defaultBodyText = File.ReadAllText(filepath);
            }
        }

        /// <summary>
        /// Turns a missing node into an exception whose message names the XPath, with the original
        /// exception kept as the inner exception.
        /// </summary>
        static XmlNode TrapSelectSingleNode(this XmlNode node, string xpath)
        {
            try
            {
                var x = node.SelectSingleNode(xpath);
                // SelectSingleNode returns null rather than throwing for a missing node, so the
                // null is converted here to get the XPath into the message.
                if (x == null) throw new Exception("Node does not exist.");
                return x;
            }
            catch (Exception ex)
            {
                throw new Exception("Problem while reading xml for " + xpath + ". " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads the attribute's text through its first child. A missing attribute makes the
        /// indexer return null, and the resulting exception is rewrapped with the attribute and
        /// element names.
        /// </summary>
        static string TrapGetAttribute(this XmlNode node, string attrbuteName)
        {
            try
            {
                return node.Attributes[attrbuteName].FirstChild.InnerText;
            }
            catch (Exception ex)
            {
                throw new Exception("Problem while reading xml for " + attrbuteName + " in " + node.Name + ". " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Works in two phases. First it reads the recipient node's children into locals that start
        /// from the batch defaults. Then, only if that succeeded, it builds the item, its body and
        /// its attachments. A failure in either phase adds one CreationError under the item's
        /// reference, and a failure in the second phase removes the item from the context again.
        /// </summary>
        private static void CreateMessageItem(List<CreationError> creationErrors, Dictionary<string, string> contents, DateTime whenTime, string whenOther, string defaultSubject, string defaultBodyType, string tempBodySource, string defaultBodyMerge, string defaultBodyText, ServiceCoreContext context, MessageBatch messageBatch, XmlNode nodTo, List<string> decryptTags, int? systemNumber, string companyCode)
        {
            string tempAddress = string.Empty;
            string tempCC = string.Empty;
            string reference = null;

            Stage = "Getting reference for message";
            // The ref attribute is optional; when it is absent, errors are reported under "(no
            // reference)".
            if (nodTo.Attributes.GetNamedItem("ref") != null) reference = nodTo.Attributes.GetNamedItem("ref").InnerText;

            string myBodyType = defaultBodyType;
            string myBodyText = defaultBodyText;
            string myBodyMerge = defaultBodyMerge;
            string mySubject = defaultSubject;

            bool everythingIsFine = true;

            // Maps each substitution tag to its value. A repeated tag makes Dictionary.Add throw,
            // which fails this whole item.
            var subs = new Dictionary<string, string>();
            Stage = "Reading message details";
            try
            {
                // Children are read in document order, so a later Add or CC replaces an earlier
                // one. Names not listed in the switch, including Attach, are ignored here.
                foreach (XmlNode item in nodTo.ChildNodes)
                    switch (item.Name)
                    {
                        case "Add":
                            Stage = "Setting To address";
                            tempAddress = item.InnerText;
                            break;
                        case "CC":
                            Stage = "Setting CC address";
                            tempCC = item.InnerText;
                            break;
                        case "Sub":
                            Stage = "Loading substitution values";
                            subs.Add(item.TrapGetAttribute("tag"), item.InnerText);
                            break;
                        case "Subject":
                            Stage = "Setting Subject";
                            if (item.InnerText != string.Empty) mySubject = item.InnerText;
                            break;
                        case "Body":
                            Stage = "Setting body text";
                            // Each per-item Body attribute overrides the batch default only when
                            // it is non-empty. tempBodySource is a by-value parameter, so changing
                            // it does not affect other items.
                            if (item.TrapGetAttribute("type") != string.Empty) myBodyType = item.TrapGetAttribute("type").ToLower();
                            if (item.TrapGetAttribute("source") != string.Empty) tempBodySource = item.TrapGetAttribute("source");
                            if (item.TrapGetAttribute("merge") != string.Empty) myBodyMerge = item.TrapGetAttribute("merge");
                            if (item.InnerText != string.Empty) myBodyText = item.InnerText;
                            // The source wins over the inline text: a "cont:" or "file:" source
                            // replaces whatever myBodyText was just set to.
                            if (IsContentPath(tempBodySource)) myBodyText = contents[tempBodySource.Substring(5)];
                            if (IsFilePath(tempBodySource))
                            {
                                Stage = "Loading file for body text";
                                myBodyText = File.ReadAllText(LocateFileByArea(tempBodySource, systemNumber, companyCode));

                                Stage = "Extracting embedded images from body text";
                                // Passing null contents restricts ProcessImages to rewriting this
                                // body text with "cid:" image references.
                                ProcessImages(null, ref myBodyText);
                            }
                            break;
                    }
            }
            catch (Exception ex)
            {
                creationErrors.Add(new CreationError(reference ?? "(no reference)", $"{ex.Message} ({Stage})"));
                everythingIsFine = false;
            }

            // The message is built only if reading the recipient details raised no exception.
            if (everythingIsFine)
            {
                // With merge "1", every occurrence of each tag is replaced literally by its value.
                // For example, Sub tag="[NAME]" with value "Customer 7" turns "Dear [NAME]" into
                // "Dear Customer 7". Tags listed in decryptTags have their values passed through
                // BackgroundMessenger.DeCrypt first.
                if (myBodyMerge == "1")
                    foreach (var key in subs.Keys)
                        if (decryptTags.Contains(key)) myBodyText = myBodyText.Replace(key, BackgroundMessenger.DeCrypt((Math.E * 10000000000).ToString().Substring(0, 6), subs[key]));
                        else myBodyText = myBodyText.Replace(key, subs[key]);

                MessageItem messageItem = new MessageItem();

                try
                {
                    // This throws before the item is added to the context, so the catch finds it
                    // Detached and removes nothing.
                    if (string.IsNullOrEmpty(tempAddress))
                        throw new ArgumentException("ToAdd must be specified");

                    Stage = "Updating header information for message";
                    messageItem.Reference = reference;
                    messageItem.RecipientsTo = tempAddress;
                    messageItem.RecipientsCC = tempCC;
                    messageItem.Subject = mySubject;
                    messageItem.HoldUntil = whenTime;
                    messageItem.HoldOther = whenOther;
                    messageItem.MessageBatch = messageBatch;
                    messageItem.LastUpdate = DateTime.Now;
                    context.MessageItems.Add(messageItem);
                    context.Entry(messageItem).State = EntityState.Added;

                    Stage = "Updating body information for message";
                    var contentN = new MessageContent();
                    // The body is stored as UTF-8 bytes. Usage "B" marks it as the body, while
                    // attachments below use "A". Current and desired formats are equal, so it gets
                    // Status "P".
                    contentN.Content = System.Text.Encoding.UTF8.GetBytes(myBodyText);
                    contentN.CurrentFormat = myBodyType;
                    contentN.DesiredFormat = myBodyType;
                    contentN.Usage = "B";
                    contentN.Status = "P";
                    contentN.MessageItem = messageItem;
                    context.MessageContents.Add(contentN);
                    context.Entry(contentN).State = EntityState.Added;

                    Stage = "Processing attachments for message";
                    // Only direct Attach children of the recipient node are read; each needs type,
                    // sourcetype, source, merge and name.
                    foreach (XmlNode attach in nodTo.SelectNodes("Attach"))
                    {
                        string tempType = attach.TrapGetAttribute("type").ToLower();
                        string tempSourceType = attach.TrapGetAttribute("sourcetype").ToLower();
                        string tempAttSource = attach.TrapGetAttribute("source");
                        string tempAttMerge = attach.TrapGetAttribute("merge");
                        string name = attach.TrapGetAttribute("name");
                        string saveAs = null;
                        // saveAs is resolved like a file source ("area:name") and must stay inside
                        // that area's folder.
                        if (attach.Attributes.GetNamedItem("saveAs") != null)
                        {
                            saveAs = attach.Attributes.GetNamedItem("saveAs").InnerText;
                            saveAs = LocateFileByArea("file:" + saveAs, systemNumber, companyCode);
                        }
                        string password = null;
                        if (attach.Attributes.GetNamedItem("password") != null)
                            password = attach.Attributes.GetNamedItem("password").InnerText;

                        string data = attach.InnerText;
                        byte[] bytes = null;

                        // For "pdf" and "load" source types, the raw bytes of a "file:" source are
                        // stored. Any other source throws FormatException, which fails the whole
                        // item.
                        if (tempSourceType == "pdf" | tempSourceType == "load")
                        {
                            if (IsFilePath(tempAttSource))
                            {
                                Stage = "Loading file for attachment";
                                bytes = File.ReadAllBytes(LocateFileByArea(tempAttSource, systemNumber, companyCode));
                            }
                            else throw new FormatException("Only file sources are allowed for binary attachments");
                        }
                        else
                        {
                            // For text sources, "cont:" takes the named content. A "file:" source
                            // with sourcetype "file" stores "file:" plus the resolved path instead
                            // of the file's text. Other file sources are read as text, and their
                            // inline images are saved as files and referenced by name ("L" mode).
                            if (IsContentPath(tempAttSource)) data = contents[tempAttSource.Substring(5)];
                            if (IsFilePath(tempAttSource))
                            {
                                if (tempSourceType == "file")
                                {
                                    string tempPath = LocateFileByArea(tempAttSource, systemNumber, companyCode);
                                    data = "file:" + tempPath;
                                }
                                else
                                {
                                    Stage = "Loading file for attachment";
                                    data = File.ReadAllText(LocateFileByArea(tempAttSource, systemNumber, companyCode));

                                    Stage = "Extracting embedded images for attachment";
                                    data = ExtractImgsFromHTML(data, "L", _imagesWorkPath);
                                }
                            }
                        }

                        // Merging works as for the body but follows this attachment's own merge
                        // attribute. It changes only data, so it has no effect on binary
                        // attachments, whose bytes are stored as loaded.
                        if (tempAttMerge == "1")
                            foreach (var key in subs.Keys)
                                if (decryptTags.Contains(key)) data = data.Replace(key, BackgroundMessenger.DeCrypt((Math.E * 10000000000).ToString().Substring(0, 6), subs[key]));
                                else data = data.Replace(key, subs[key]);

                        Stage = "Updating attachment for message";
                        var contentA = new MessageContent();
                        if (bytes != null) contentA.Content = bytes;
                        else contentA.Content = System.Text.Encoding.UTF8.GetBytes(data);
                        contentA.CurrentFormat = tempSourceType;
                        contentA.DesiredFormat = tempType;
                        contentA.Name = name;
                        contentA.SaveAs = saveAs;
                        contentA.Password = password;
                        contentA.Usage = "A";
                        // Status is "P" when no conversion is needed and "T" when it is:
                        // sourcetype "html" with type "pdf" gives "T", while "pdf" to "pdf" gives
                        // "P".
                        contentA.Status = tempType == tempSourceType ? "P" : "T";
                        contentA.MessageItem = messageItem;

                        Stage = "Adding attachment to context";
                        context.MessageContents.Add(contentA);
                        context.Entry(contentA).State = EntityState.Added;
                    }

                    Stage = "Recalulating messageItem counts";
                    // This runs on the in-memory item before the batch-level SaveChanges.
                    BackgroundMessenger.RecalcMessageItem(messageItem);
                }
                catch (Exception ex)
                {
                    creationErrors.Add(new CreationError(reference ?? "(no reference)", $"{ex.Message} ({Stage})"));
                    // Removing an entity that is in the Added state takes it back out of the
                    // context, so the batch SaveChanges does not insert this failed item.
                    if (context.Entry(messageItem).State != EntityState.Detached)
                        context.MessageItems.Remove(messageItem);
                }
            }
        }

        // --------------------------------------------------------------------

        static bool IsContentPath(string prefixedPath)
        {
            // The prefix test ignores case, so "CONT:" matches as well as "cont:".
            return prefixedPath.ToLower().StartsWith("cont:");
        }

        static bool IsFilePath(string prefixedPath)
        {
            return prefixedPath.ToLower().StartsWith("file:");
        }

        static bool IsAreaPath(string prefixedPath)
        {
            return prefixedPath.ToLower().StartsWith("area:");
        }

        /// <summary>
        /// Drops the five-character prefix, then splits the rest at its first colon. For example,
        /// "file:Reports:out\a.htm" gives area "Reports" and file "out\a.htm". With no colon, both
        /// parts come back empty. Only the first path returned for the area is used.
        /// </summary>
        static string LocateFileByArea(string prefixedPath, int? systemNumber, string companyCode)
        {
            string chop = prefixedPath.Substring(5);
            string area = Utils.BeforeFirst(chop, ':', DelimiterNotFoundOption.ReturnEmptyString);
            string fname = Utils.AfterFirst(chop, ':', DelimiterNotFoundOption.ReturnEmptyString);

            string workPath = Configuration.ConfigurationManager.FileAreas.GetAreaPath(area, systemNumber, companyCode)[0];

            return CombineWithinFolder(workPath, fname);
        }

        /// <summary>
        /// Both paths are made absolute and given one trailing separator before a case-insensitive
        /// prefix test. With base C:\Work, "..\x" resolves to C:\x\, which does not start with
        /// C:\Work\, so it throws. The trailing separator also stops C:\Work2 from matching
        /// C:\Work. The un-normalised combined path is what gets returned.
        /// </summary>
        private static string CombineWithinFolder(string basePath, string relativePath)
        {
            string combined = Path.Combine(basePath ?? string.Empty, relativePath ?? string.Empty);
            string separator = Path.DirectorySeparatorChar.ToString();
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + separator;
            string fullCombined = Path.GetFullPath(string.IsNullOrEmpty(combined) ? "." : combined).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + separator;
            if (!fullCombined.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("The path '" + relativePath + "' is outside of its folder.");
            return combined;
        }

        // --------------------------------------------------------------------

        internal static SimpleMessage ResendMessages(List<string> batchesAndRefs)
        {
            List<int> uniqueBatchIds = new List<int>();

            SimpleMessage response = new SimpleMessage() { Success = false };
            List<string> alreadySent = new List<string>();
            using (var context = Opera3SE.EF.EFManager.GetServiceCoreContext())
            {
                context.Configuration.AutoDetectChangesEnabled = false; // performance

                foreach (var batchAndRef in batchesAndRefs)
                {
                    var x = batchAndRef.Split(new char[] { ',' });
                    int batchNo = int.Parse(x[0]);
                    if (!uniqueBatchIds.Contains(batchNo)) uniqueBatchIds.Add(batchNo);
                    string reference = x[1];

                    // Only the first item with that reference in the batch is affected.
                    var item = context.MessageItems.Include("MessageBatch")
                                                    .Where(i => i.MessageBatch.MessageBatchId == batchNo && i.Reference == reference)
                                                    .FirstOrDefault();
                    if (item != null && item.Status=="P")
                    {
                        item.LastUpdate = DateTime.Now;
                        item.Status = "R";
                        context.Entry(item).State = EntityState.Modified;
                        response.Success = true;
                    }
                    else
                    {
                        alreadySent.Add(batchAndRef);
                    }
                }
                // One save covers all entries. Counts are then recalculated once per distinct
                // batch, after the save, because RecalcMessageBatch reads committed rows on its
                // own context.
                context.SaveChanges();
            }

            foreach (var messageBatchId in uniqueBatchIds)
                RecalcMessageBatch(messageBatchId);

            response.MessageText = string.Join("|", alreadySent);
            return response;
        }

        /// <summary>
        /// The SQL resource carries a "@@@" placeholder that is replaced by the batch id's text, so
        /// batch 42 puts "42" in its place. The command runs on a separate context.
        /// </summary>
        internal static void RecalcMessageBatch(int messageBatchId)
        {
            string SQL = Utils.GetSQLResource("RecalcMessageBatch");
            SQL = SQL.Replace("@@@", messageBatchId.ToString());
            using (var context = Opera3SE.EF.EFManager.GetServiceCoreContext())
            {
                context.Database.ExecuteSqlCommand(SQL);
            }
        }

        /// <summary>
        /// Only HTML-to-PDF conversion is offered; the response is exactly that of
        /// ConvertHtmlToPdf.
        /// </summary>
        internal static SimpleMessage ConvertFile(string controlXML, Dictionary<string, string> contents, Dictionary<string, byte[]> binaryContents)
        {
            new SimpleMessage() { Success = false };
            return ConvertHtmlToPdf(controlXML, contents, binaryContents);
        }

        /// <summary>
        /// Reads the Transform source and target and copies any Use images into a per-call
        /// temporary folder. It then resolves the source to HTML text or a file path, writes a
        /// temporary HTML file when one is needed, runs the Transformer and deletes the folder.
        /// Exceptions are logged with the local currentStep and returned as Success false with the
        /// exception message.
        /// </summary>
        private static SimpleMessage ConvertHtmlToPdf(string controlXML, Dictionary<string, string> contents, Dictionary<string, byte[]> binaryContents)
        {
            SimpleMessage response = new SimpleMessage() { Success = false };
            // source
            string sourceType = "html";
            string targetType = "pdf";

            string currentStep = string.Empty;
            XmlDocument doc = new XmlDocument();

            currentStep = "Loading control XML";
            try
            {
                doc.LoadXml(controlXML);

                currentStep = "Reading control XML main values";
                string xxx = doc.SelectSingleNode("/Control/SystemNumber")?.InnerText;
                int? systemNumber = xxx == null ? (int?)null : int.Parse(xxx);
                string companyCode = doc.SelectSingleNode("/Control/CompanyCode")?.InnerText;

                XmlNode nodTransform = doc.TrapSelectSingleNode("/Control/Transform");
                string tempIn = nodTransform.TrapGetAttribute("source");
                string tempOut = nodTransform.TrapGetAttribute("target");

                XmlNode nodUseList = doc.TrapSelectSingleNode("/Control");

                currentStep = "Detemining temporary folder (in case it is required)";
                string basePath;
                // The lock gives concurrent conversions distinct folders; with the counter at 7
                // the folder is "00000007" under the work path.
                lock (_lockUniqueId)
                {
                    basePath = Path.Combine(_imagesWorkPath, $"{_uniqueId:00000000}");
                    _uniqueId++;
                    if (_uniqueId > 99999999) _uniqueId = 0;
                }

                currentStep = "Saving images into temp folder";
                // The Use nodes are read from directly under Control.
                bool anyImages = SaveImagesForConvert(basePath, nodUseList, binaryContents);

                currentStep = "Resolving source area";
                // For "cont:" sources, tempIn becomes the HTML text itself, and a binary entry
                // with the same key overrides a text entry. Any other source is resolved to a file
                // path through its area.
                if (IsContentPath(tempIn))
                {
                    string key = tempIn.Substring(5);
                    if (contents.ContainsKey(key)) tempIn = contents[key];
                    if (binaryContents.ContainsKey(key)) tempIn = Encoding.UTF8.GetString(binaryContents[key]);
                }
                else
                {
                    tempIn = LocateFileByArea(tempIn, systemNumber, companyCode);
                }

                currentStep = "Resolving target area";
                bool isClientTarget = false; // clientside targets are not normally valid, but are necessary sometimes for special circumstances
                // A target with the "area:" prefix is resolved to a file path inside that area's
                // folder.
                if (IsAreaPath(tempOut)) tempOut = LocateFileByArea(tempOut, systemNumber, companyCode);
                else
                {
                    tempOut = tempOut.Substring(5);
                    isClientTarget = true;
                    throw new NotImplementedException("Saving the result on the Client is not supported");
                }

                currentStep = "Organising temporary folder";
                // A value starting with "<" is treated as markup rather than as a path. A
                // temporary input file is needed when inline JPEG data must be extracted, when Use
                // images were saved, or when markup was passed in, so that the HTML sits in
                // basePath beside the saved images.
                bool isSource = tempIn.StartsWith("<");
                string inputSource = isSource ? tempIn : File.ReadAllText(tempIn);
                bool processImgs = inputSource.Contains("data:image/jpeg;base64,");
                bool useTemp = processImgs | anyImages | isSource;
                string myTempIn = useTemp ? Path.Combine(basePath, "HTMLToConvert.htm") : tempIn;
                string myTempOut = isClientTarget ? Path.Combine(basePath, "PDFResults.pdf") : tempOut;
                if ((useTemp | isClientTarget))
                {
                    Utils.SafeCreateDirectory(basePath);
                    if (useTemp) myTempIn = Path.Combine(basePath, "HTMLToConvert.htm");
                }

                currentStep = "Saving temporary source (if required)";
                // Inline images are written to basePath under hash-based names, and the rewritten
                // HTML is saved as the temporary input.
                if (processImgs)
                {
                    string source = ExtractImgsFromHTML(inputSource, "L", basePath);
                    File.WriteAllText(myTempIn, source, Encoding.UTF8);
                }
                else if (isSource) File.WriteAllText(myTempIn, tempIn, Encoding.UTF8); // the temp file is required

                Transformer transformer = new Transformer(basePath);

                // Convert!
                currentStep = "Running transformation";
                // Success and the warning text come straight from the transformer.
                bool transSuccess = transformer.Transform(sourceType, targetType, myTempIn, myTempOut, out string resp, out string warning);
                response.Success = transSuccess;
                response.MessageText = warning;

                if (transSuccess & isClientTarget)
                {
                    currentStep = "Sending file to client";
                }

                // The temporary folder is deleted only when it was needed and no exception
                // occurred before this point.
                if (useTemp | isClientTarget)
                {
                    currentStep = "Removing temporary folder";
                    Directory.Delete(basePath, true);
                }
            }

            catch (Exception ex)
            {
                // The log entry names the step that failed; the caller receives only ex.Message.
                Logging.LoggingManager.Log().WriteError("Exception during ConvertFile (" + currentStep + ")", ex);
                response.Success = false;
                response.MessageText = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// For each Use child, writes binaryContents under the "cont:" key to the target name
        /// inside the temporary folder; the target may not escape that folder. Returns true if any
        /// Use node exists, even when its source was not a matching "cont:" key and nothing was
        /// written.
        /// </summary>
        private static bool SaveImagesForConvert(string tempPath, XmlNode useList, Dictionary<string, byte[]> binaryContents)
        {
            bool result = false;

            foreach (XmlNode node in useList.ChildNodes)
            {
                if (node.LocalName == "Use")
                {
                    string tempSource = node.TrapGetAttribute("source");
                    string tempTarget = node.TrapGetAttribute("target");

                    result = true;
                    Utils.SafeCreateDirectory(tempPath);
                    if (IsContentPath(tempSource) && binaryContents.ContainsKey(tempSource.Substring(5)))
                        File.WriteAllBytes(CombineWithinFolder(tempPath, tempTarget), binaryContents[tempSource.Substring(5)]);
                }
            }

            return result;
        }

        /// <summary>
        /// The body is rewritten with "cid:" references, while each content entry is rewritten with
        /// file-name references. Keys are copied with ToList because entries are reassigned inside
        /// the loop. The body text is both updated by ref and returned.
        /// </summary>
        static string ProcessImages(Dictionary<string, string> contents, ref string bodyText)
        {
            string extension;

            extension = GetExtension(bodyText);
            if (extension != string.Empty) bodyText = ExtractImgsFromHTML(bodyText, "C", _imagesWorkPath);

            if (contents != null)
                foreach (var key in contents.Keys.ToList())
                {
                    string content = contents[key];
                    extension = GetExtension(content);
                    if (extension != string.Empty)
                    {
                        content = ExtractImgsFromHTML(content, "L", _imagesWorkPath);
                        contents[key] = content;
                    }
                }
            return bodyText;
        }

        /// <summary>
        /// The checks run in order and a later match wins, so text containing both JPEG and PNG
        /// data returns "PNG". Matching is case-sensitive on the upper-case type names, and the
        /// result is empty when nothing matches.
        /// </summary>
        public static string GetExtension(string content)
        {
            // only basic handling for now...
            string extension = string.Empty;
            if (content.Contains("data:image/JPEG;base64,")) extension = "JPEG";
            if (content.Contains("data:image/JPG;base64,")) extension = "JPG";
            if (content.Contains("data:image/PNG;base64,")) extension = "PNG";
            if (content.Contains("data:image/BMP;base64,")) extension = "BMP";
            if (content.Contains("data:image/GIF;base64,")) extension = "GIF";
            return extension;
        }

        /// <summary>
        /// Parses the HTML with MSHTML and decodes every img whose src is a base64 data URI of a
        /// detected type. Each image is written to tempPath as type + SHA1 hex + extension, so
        /// identical images share one file. In "C" mode the src becomes "cid:&lt;hash&gt;";
        /// otherwise it becomes the file name, such as "Img-&lt;hash&gt;.PNG". Returns the
        /// outerHTML of the last HTML element, or empty if there is none.
        /// </summary>
        private static string ExtractImgsFromHTML(string html, string replaceMode, string tempPath)
        {
            System.IO.Directory.CreateDirectory(tempPath);

            string format = replaceMode == "C" ? "cid:{1}" : "{0}{1}{2}";

            mshtml.IHTMLDocument2 htmlDoc = (mshtml.IHTMLDocument2)(new mshtml.HTMLDocument());
            htmlDoc.write(html);

            foreach (mshtml.IHTMLElement img in htmlDoc.images)
            {
                string src = img.getAttribute("src", 0);
                string ext = GetExtension(src);
                // GetExtension runs on each src, so only data URIs whose type it recognises,
                // written in upper case, are rewritten; all other images are left as they are.
                if (src.StartsWith("data:image/" + ext + ";base64,"))
                {
                    byte[] oImageData = Convert.FromBase64String(src.Substring(("data:image/" + ext + ";base64,").Length));

                    string type = replaceMode == "C" ? "Cid-" : "Img-";
                    // SHA1 gives 20 bytes, which become a 40-character upper-case hex name.
                    var hash = HexStringFromBytes(SHA1.Create().ComputeHash(oImageData));
                    ext = "." + ext;

                    File.WriteAllBytes(Path.Combine(tempPath, type + hash + ext), oImageData);
                    img.setAttribute("src", string.Format(format,
                        type,
                        hash,
                        ext), 1);
                }
            }

            mshtml.IHTMLElementCollection list = ((mshtml.HTMLDocument)htmlDoc).getElementsByTagName("HTML");
            string result = string.Empty;
            foreach (mshtml.IHTMLElement item in list)
            {
                result = item.outerHTML;
            }

            return result;
        }

        /// <summary>
        /// Appends two upper-case hex digits per byte, so {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        private static string HexStringFromBytes(byte[] bytes)
        {
            var sb = new StringBuilder();
            foreach (var b in bytes)
            {
                var hex = b.ToString("X2");
                sb.Append(hex);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns "transform,ready,passed,failed,cancelled" counts such as "0,3,1,0,0". An unknown
        /// batch gives Success false with "Unknown batch".
        /// </summary>
        internal static SimpleMessage GetBatchStatusCounts(int batchId)
        {
            SimpleMessage response = new SimpleMessage() { Success = false, MessageText = "Unknown batch" };
            using (var context = Opera3SE.EF.EFManager.GetServiceCoreContext())
            {
                var batch = context.MessageBatches.Where(x => x.MessageBatchId == batchId).FirstOrDefault();
                if (batch != null)
                {
                    response.MessageText = string.Format("{0},{1},{2},{3},{4}", batch.TransformCount,
                                                                                    batch.ReadyCount,
                                                                                    batch.PassedCount,
                                                                                    batch.FailedCount,
                                                                                    batch.CancelledCount);
                    response.Success = true;
                }
            }
            return response;
        }

        /// <summary>
        /// Returns the references of items in the given status joined by commas, with null
        /// references as empty strings. Success is false when the batch is unknown or has no such
        /// items.
        /// </summary>
        internal static SimpleMessage GetBatchItems(int batchId, string statusCode)
        {
            SimpleMessage response = new SimpleMessage() { Success = false, MessageText = "Unknown batch" };
            using (var context = Opera3SE.EF.EFManager.GetServiceCoreContext())
            {
                var batch = context.MessageBatches.Where(x => x.MessageBatchId == batchId).FirstOrDefault();
                if (batch != null)
                {
                    var refs = context.MessageItems.Include("MessageBatch").Where(x => x.MessageBatch.MessageBatchId == batchId && x.Status == statusCode).Select(x => (x.Reference ?? string.Empty)).ToList();
                    if (refs.Count > 0)
                    {
                        response.MessageText = string.Join(",", refs);
                        response.Success = true;
                    }
                    else response.MessageText = "No items of that status in that batch";
                }
            }
            return response;
        }

        /// <summary>
        /// MessageText is the last-update time as dd/MM/yyyy HH:mm:ss, or "NoDate", followed
        /// directly by the status and status text. A ":" and the comma-joined content status texts
        /// are added when any exist. Success is true only when a date is present, so an item with
        /// no date and status "P" gives "NoDateP" with Success false.
        /// </summary>
        internal static SimpleMessage GetItemDetails(int batchId, string referenceCode)
        {
            SimpleMessage response = new SimpleMessage() { Success = false, MessageText = "Unknown batch" };
            using (var context = Opera3SE.EF.EFManager.GetServiceCoreContext())
            {
                var batch = context.MessageBatches.Where(x => x.MessageBatchId == batchId).FirstOrDefault();
                if (batch != null)
                {
                    var item = context.MessageItems.Include("MessageBatch").Include("MessageContents").Where(x => x.MessageBatch.MessageBatchId == batchId && x.Reference == referenceCode).FirstOrDefault();
                    if (item != null)
                    {
                        if (!item.LastUpdate.HasValue)
                            response.MessageText = "NoDate";
                        else
                        {
                            response.MessageText = string.Format(CultureInfo.InvariantCulture, "{0:dd/MM/yyyy HH:mm:ss}", item.LastUpdate);
                            response.Success = true;
                        }
                        response.MessageText = response.MessageText + item.Status + (item.StatusText ?? string.Empty);
                        var contetnErrors = item.MessageContents.Where(x => x.StatusText != null).Select(x => x.StatusText).ToList();
                        if (contetnErrors.Count > 0)
                            response.MessageText = response.MessageText + ":" + string.Join(",", contetnErrors);
                    }
                    else response.MessageText = "Unknown reference in that batch";
                }
            }
            return response;
        }

        /// <summary>
        /// Same result as the reference-based overload, but the item is matched by its id within
        /// the batch.
        /// </summary>
        internal static SimpleMessage GetItemDetails(int batchId, int itemId)
        {
            SimpleMessage response = new SimpleMessage() { Success = false, MessageText = "Unknown batch" };
            using (var context = Opera3SE.EF.EFManager.GetServiceCoreContext())
            {
                var batch = context.MessageBatches.Where(x => x.MessageBatchId == batchId).FirstOrDefault();
                if (batch != null)
                {
                    var item = context.MessageItems.Include("MessageBatch").Include("MessageContents").Where(x => x.MessageBatch.MessageBatchId == batchId && x.MessageItemId == itemId).FirstOrDefault();
                    if (item != null)
                    {
                        if (!item.LastUpdate.HasValue)
                            response.MessageText = "NoDate";
                        else
                        {
                            response.MessageText = string.Format(CultureInfo.InvariantCulture, "{0:dd/MM/yyyy HH:mm:ss}", item.LastUpdate);
                            response.Success = true;
                        }
                        response.MessageText = response.MessageText + item.Status + (item.StatusText ?? string.Empty);
                        var contetnErrors = item.MessageContents.Where(x => x.StatusText != null).Select(x => x.StatusText).ToList();
                        if (contetnErrors.Count > 0)
                            response.MessageText = response.MessageText + ":" + string.Join(",", contetnErrors);
                    }
                    else response.MessageText = "Unknown reference in that batch";
                }
            }
            return response;
        }

        /// <summary>
        /// Send an email from the default configured email address (note existing Communications functionality) is not used
        /// </summary>
        /// <param name="toAddress">The email address to send an email to (single recipient)</param>
        /// <param name="subject">The subject for the email (assumed to be in Both)</param>
        /// <param name="body">The body for the email (assumed to be in Both)</param>
        /// <param name="attachmentContent">The binary content for the first attachment (optional)</param>
        /// <param name="attachmentName">File name (including extension) for the attachment content (used when attachmentContent is set).</param>
        /// <returns></returns>
        internal static SimpleMessage SendEmail(string toAddress, string subject, string body, byte[] attachmentContent = null, string attachmentName = null)
        {
            // Both the default sender address and name must be configured; if either is empty,
            // nothing is queued.
            string fromEmailAddress = Opera3SE.Configuration.ConfigurationManager.GetSetting("SMTP", "DefaultFromEmailAddress");
            string fromEmailName = Opera3SE.Configuration.ConfigurationManager.GetSetting("SMTP", "DefaultFromEmailName");

            if (string.IsNullOrEmpty(fromEmailAddress) | string.IsNullOrEmpty(fromEmailName))
                return new SimpleMessage() { Success = false, MessageText = "No default from address or name set. Unable to create emails." };

            using (var context = Opera3SE.EF.EFManager.GetServiceCoreContext())
            {
                // The batch is created already in status "R" with a ready count of 1, so the
                // counts are not recalculated here. It expires one day after creation.
                var batch = new MessageBatch()
                {
                    Origin = "Opera Server",
                    Transport = "S",
                    SenderAddress = fromEmailAddress,
                    SenderDisplay = fromEmailName,
                    CreatedDate = DateTime.Now,
                    ExpiryDate = DateTime.Now.AddDays(1),
                    CancelledCount = 0,
                    FailedCount = 0,
                    PassedCount = 0,
                    TransformCount = 0,
                    ReadyCount = 1,
                    Priority = "N",
                    Status = "R"
                };

                var item = new MessageItem()
                {
                    RecipientsTo = toAddress,
                    Subject = subject,
                    HoldUntil = DateTime.Now,
                    Status = "R",
                    MessageBatch = batch
                };

                var content = new MessageContent()
                {
                    Content = Encoding.UTF8.GetBytes(body),
                    CurrentFormat = "html",
                    DesiredFormat = "html",
                    Usage = "B",
                    Status = "R",
                    MessageItem = item
                };

                MessageContent content2 = null;
                if (attachmentContent != null && attachmentName != null)
                {
                    // The attachment format is the lower-cased text after the last dot, so
                    // "report.PDF" gives "pdf", and a name without a dot gives "txt". An
                    // attachment is created only when both content and name are given.
                    string tempType = (Opera3SE.Utils.AfterLast(attachmentName, '.', DelimiterNotFoundOption.ReturnNull) ?? "txt").ToLower();
                    content2 = new MessageContent()
                    {
                        Content = attachmentContent,
                        Name = attachmentName,
                        CurrentFormat = tempType, 
                        DesiredFormat = tempType,
                        Usage = "A",
                        Status = "R",
                        MessageItem = item
                    };
                }

                // DbSet.Add marks each new entity as Added, and a single SaveChanges inserts all
                // of them together.
                context.MessageBatches.Add(batch);
                context.MessageItems.Add(item);
                context.MessageContents.Add(content);
                if (content2 != null) 
                    context.MessageContents.Add(content2);

                context.SaveChanges();
            }
            
            return new SimpleMessage() { Success = true };
        }

        /// <summary>
        /// One failure record; ToString gives "reference,text", and CreateMessages joins these
        /// records with "|".
        /// </summary>
        struct CreationError
        {
            public string Reference;
            public string ErrorText;
            public CreationError(string reference, string errorText)
            {
                Reference = reference;
                ErrorText = errorText;
            }
            public override string ToString()
            {
                return Reference + "," + ErrorText;
            }
        }

    }
}
