/*
 * Holds the parameters of a display request, chiefly a list of at most five messages. The property
 * setter, SetDisplayContent, AddDisplayContent and the Builder all apply the same limit and null
 * checks. Each of them stores copies of the messages in a read-only array, so the caller's objects
 * and the stored list never share instances. OutputResult and DisplayResult carry the reply, with
 * an empty list when no output is returned.
 */
using System;
using System.Collections.Generic;

namespace DalnoDex
{
    public sealed class DisplayParam : BaseRetailerParam
    {
        /// <summary>
        /// Upper limit checked by every add and set path; a sixth message throws.
        /// </summary>
        private const int MaximumDisplayContentCount = 5;
        private IReadOnlyList<ActionMessageParam> _displayContents;

        public DisplayParam()
        {
            _displayContents = Array.AsReadOnly(Array.Empty<ActionMessageParam>());
        }

        public IReadOnlyList<ActionMessageParam> DisplayContents
        {
            get => _displayContents;
            // Copies on every assignment, so assigning a list of six throws ArgumentException and
            // leaves the previous contents in place.
            set => _displayContents = CopyDisplayContent(value);
        }

        public void SetDisplayContent(IReadOnlyList<ActionMessageParam> values)
            => DisplayContents = CopyDisplayContent(values);

        public void AddDisplayContent(ActionMessageParam value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // With five stored messages this throws InvalidOperationException before anything
            // changes; with four it builds a new five-element array.
            if (DisplayContents.Count >= MaximumDisplayContentCount)
            {
                throw new InvalidOperationException(
                    "Display content supports at most five messages.");
            }

            // Builds a fresh array rather than adding in place, because the stored list is a
            // read-only wrapper; the property setter then checks and copies it once more.
            var items = new ActionMessageParam[DisplayContents.Count + 1];
            for (var index = 0; index < DisplayContents.Count; index++)
            {
                items[index] = DisplayContents[index].Copy();
            }
            items[items.Length - 1] = value.Copy();
            DisplayContents = Array.AsReadOnly(items);
        }

        /// <summary>
        /// Rejects a null list, more than five entries and any null entry; an empty list is
        /// accepted and yields an empty read-only list. Each element is copied with
        /// ActionMessageParam.Copy.
        /// </summary>
        internal static IReadOnlyList<ActionMessageParam> CopyDisplayContent(
            IReadOnlyList<ActionMessageParam> values)
        {
            if (values == null)
            {
                throw new ArgumentNullException(nameof(values));
            }

            if (values.Count > MaximumDisplayContentCount)
            {
                throw new ArgumentException(
                    "Display content supports at most five messages.",
                    nameof(values));
            }

            var items = new ActionMessageParam[values.Count];
            for (var index = 0; index < values.Count; index++)
            {
                if (values[index] == null)
                {
                    throw new ArgumentNullException(
                        nameof(values),
                        "Display content cannot contain null elements.");
                }
                items[index] = values[index].Copy();
            }
            return Array.AsReadOnly(items);
        }

        public sealed class Builder
        {
            private string _cashierIdentification;
            private bool _runInBackground;
            private ActionMessageParam[] _displayContents = Array.Empty<ActionMessageParam>();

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

            /// <summary>
            /// Replaces the builder's messages with checked copies; a null list, more than five
            /// items or a null item throws and keeps the earlier messages.
            /// </summary>
            public Builder DisplayContent(IReadOnlyList<ActionMessageParam> values)
            {
                var copy = CopyDisplayContent(values);
                _displayContents = new ActionMessageParam[copy.Count];
                for (var index = 0; index < copy.Count; index++)
                {
                    _displayContents[index] = copy[index];
                }
                return this;
            }

            public Builder AddDisplayContent(ActionMessageParam value)
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                if (_displayContents.Length >= MaximumDisplayContentCount)
                {
                    throw new InvalidOperationException(
                        "Display content supports at most five messages.");
                }

                var items = new ActionMessageParam[_displayContents.Length + 1];
                Array.Copy(_displayContents, items, _displayContents.Length);
                items[items.Length - 1] = value.Copy();
                _displayContents = items;
                return this;
            }

            /// <summary>
            /// Copies the builder's array again, so the built object shares no messages with the
            /// builder and later builder calls do not affect it.
            /// </summary>
            public DisplayParam Build()
                => new DisplayParam
                {
                    CashierIdentification = _cashierIdentification,
                    RunInBackground = _runInBackground,
                    DisplayContents = CopyDisplayContent(_displayContents)
                };
        }
    }

    public sealed class OutputResult
    {
        public string Content
        {
            get;
            internal set;
        }
    }

    public sealed class DisplayResult : BaseRetailerResult
    {
        public DisplayResult()
        {
            // Starts with an empty list so readers never get null when no output was set.
            OutputResults = Array.AsReadOnly(Array.Empty<OutputResult>());
        }

        public IReadOnlyList<OutputResult> OutputResults
        {
            get;
            internal set;
        }
    }
}
