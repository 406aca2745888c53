/*
 * Describes a print request whose content is set as HTML, as an image wrapped in HTML, or as a raw
 * ESC command string, either through Set methods or the Builder. HTML content, including the image
 * wrapper, is stored Base64-encoded from UTF-8, while ESC content is stored unchanged. Format
 * records which form was used. Each content call replaces the previous content and format.
 * PrintResult adds nothing to the base result fields.
 */
using System;
using System.Text;
using DalnoDex.Internal;

namespace DalnoDex
{
    public sealed class PrintParam : BaseRetailerParam
    {
        internal string Content
        {
            get;
            set;
        }

        internal PrintContentFormat Format
        {
            get;
            set;
        }

        public void SetHtml(string html)
        {
            if (html == null)
            {
                throw new ArgumentNullException(nameof(html));
            }
            // Encodes the UTF-8 bytes as Base64; for example "<b>" becomes "PGI+".
            Content = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(html));
            Format = PrintContentFormat.Html;
        }

        public void SetImage(string imageBase64)
        {
            if (imageBase64 == null)
            {
                throw new ArgumentNullException(nameof(imageBase64));
            }
            // The Base64 image text is inserted into the data URI as given, without checks, and
            // the whole HTML is then encoded as in SetHtml.
            var html = "<html><img src=\"data:image;base64," +
                imageBase64 + "\"/></html>";
            Content = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(html));
            Format = PrintContentFormat.Html;
        }

        public void SetEscCommand(string escCommand)
        {
            if (escCommand == null)
            {
                throw new ArgumentNullException(nameof(escCommand));
            }
            // Unlike the HTML forms, ESC content is not Base64-encoded here.
            Content = escCommand;
            Format = PrintContentFormat.Esc;
        }

        public sealed class Builder
        {
            private string _cashierIdentification;
            private bool _runInBackground;
            private string _content;
            private PrintContentFormat _format;

            public Builder CashierIdentification(string value)
            {
                _cashierIdentification = value;
                return this;
            }

            public Builder RunInBackground(bool value)
            {
                _runInBackground = value;
                return this;
            }

            public Builder Html(string html)
            {
                if (html == null)
                {
                    throw new ArgumentNullException(nameof(html));
                }
                _content = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(html));
                _format = PrintContentFormat.Html;
                return this;
            }

            public Builder Image(string imageBase64)
            {
                if (imageBase64 == null)
                {
                    throw new ArgumentNullException(nameof(imageBase64));
                }
                var html = "<html><img src=\"data:image;base64," +
                    imageBase64 + "\"/></html>";
                _content = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(html));
                _format = PrintContentFormat.Html;
                return this;
            }

            public Builder EscCommand(string escCommand)
            {
                if (escCommand == null)
                {
                    throw new ArgumentNullException(nameof(escCommand));
                }
                _content = escCommand;
                _format = PrintContentFormat.Esc;
                return this;
            }

            /// <summary>
            /// If no content method was called, Content stays null and Format keeps its default
            /// value.
            /// </summary>
            public PrintParam Build()
                => new PrintParam
                {
                    CashierIdentification = _cashierIdentification,
                    RunInBackground = _runInBackground,
                    Content = _content,
                    Format = _format
                };
        }
    }

    public sealed class PrintResult : BaseRetailerResult
    {
    }
}
