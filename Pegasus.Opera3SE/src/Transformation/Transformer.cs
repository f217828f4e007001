/*
 * Picks a converter for a source and target format pair and runs it, returning the converted data
 * with a status code and text. Only html or htm to pdf has a converter; any other pair returns
 * false with status "F" and "Unknown source to target conversion". Exceptions become status "F"
 * with the exception message.
 */
namespace Pegasus.Opera3SE.Transformation
{
    using System;
    using System.IO;

    public class Transformer
    {
        private readonly string _workPath;
        public Transformer(string workPath)
        {
            _workPath = workPath;
        }

        public bool Transform(string sourceFormat, string targetFormat, byte[] source, out byte[] target, out string status, out string statusText)
        {
            bool result = false;
            target = null;
            status = "F";
            statusText = "Unknown source to target conversion";
            try
            {
                if (ConverterRequiresFiles(sourceFormat))
                {
                    // HTML sources go through temporary files in the work path with fixed names
                    // built from the formats. For html to pdf, these are "HTMLTempSource.html" and
                    // "PDFTempTarget.pdf".
                    var sourceFile = Path.Combine(_workPath, $"{sourceFormat.ToUpper()}TempSource.{sourceFormat}");
                    var targetFile = Path.Combine(_workPath, $"{targetFormat.ToUpper()}TempTarget.{targetFormat}");
                    File.WriteAllBytes(sourceFile, source);
                    var converter = GetConverter(sourceFormat, targetFormat);
                    if (converter != null)
                    {
                        result = converter.Transform(sourceFile, targetFile, out status, out statusText);
                        // The target is read back and then both files are deleted.
                        target = File.ReadAllBytes(targetFile);
                        File.Delete(targetFile);
                    }
                    File.Delete(sourceFile);
                }
                else
                {
                    // GetConverter only returns a converter for html or htm sources, which take
                    // the file branch, so this branch ends with the default failure result.
                    var converter = GetConverter(sourceFormat, targetFormat);
                    if (converter != null)
                    {
                        result = converter.Transform(source, out target, out status, out statusText);
                    }
                }
            }
            catch (Exception exception)
            {
                status = "F";
                statusText = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// File-to-file variant: the converter works on the given paths directly.
        /// </summary>
        public bool Transform(string sourceFormat, string targetFormat, string sourceFile, string targetFile, out string status, out string statusText)
        {
            bool result = false;
            status = "F";
            statusText = "Unknown source to target conversion";
            try
            {
                var converter = GetConverter(sourceFormat, targetFormat);
                if (converter != null)
                {
                    result = converter.Transform(sourceFile, targetFile, out status, out statusText);
                }
            }
            catch (Exception exception)
            {
                status = "F";
                statusText = exception.Message;
            }
            return result;
        }

        private ITransform GetConverter(string sourceFormat, string targetFormat)
        {
            ITransform result = null;
            // Case-insensitive, so "HTM" and "PDF" give "htm-pdf".
            var targetConvert = (sourceFormat + "-" + targetFormat).ToLower();
            if (targetConvert == "html-pdf" || targetConvert == "htm-pdf")
            {
                result = new Transform_HTML_PDF();
            }
            return result;
        }

        private bool ConverterRequiresFiles(string sourceFormat)
        {
            bool result = false;
            string source = sourceFormat.ToLower();
            if (source == "html" || source == "htm")
            {
                result = true;
            }
            return result;
        }
    }
}
