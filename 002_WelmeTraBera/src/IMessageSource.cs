using System.Collections.Generic;

namespace WelmeTra.Bera
{
    /// <summary>
    /// A source of messages; generators, corruptions and redundancy stages are chained through it
    /// </summary>
    public interface IMessageSource : IEnumerable<Message>
    {
    }
}
