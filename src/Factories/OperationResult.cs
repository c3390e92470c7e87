namespace Dravevio.NextGenAP.Core.Factories
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Class for context and operation results.
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// Gets a Result of type <see cref="OperationResult"/> with empty Errors.
        /// </summary>
        public static OperationResult SuccessOperationResult
        {
            get
            {
                // A fresh instance on each read, so errors added to one result never reach
                // another.
                return new OperationResult();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationResult"/> class.
        /// </summary>
        public OperationResult()
        {
            this.Errors = new List<string>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationResult"/> class.
        /// </summary>
        public OperationResult(params string[] errors)
        {
            // Copies the given errors into a new list; a null array throws.
            this.Errors = new List<string>(errors);
        }

        /// <summary>
        /// Gets all Errors as formated string of type <see cref="string"/>
        /// </summary>
        public string ErrorsText
        {
            get
            {
                var builder = new StringBuilder();
                // Each error ends with a line break: "a" and "b" give "a", newline, "b", newline;
                // no errors give an empty string.
                this.Errors.ForEach(e => builder.AppendLine(e));
                return builder.ToString();
            }
        }

        /// <summary>
        /// Gets a list of Errors of type <see cref="List{T}"/> and <see cref="string"/>
        /// </summary>
        public List<string> Errors { get; private set; }

        /// <summary>
        /// Gets a result of type <see cref="bool"/> that indicates if there are errors.
        /// </summary>
        public bool Success
        {
            get
            {
                // True until any error is added to the still-mutable Errors list.
                return !this.Errors.Any();
            }
        }
    }
}
