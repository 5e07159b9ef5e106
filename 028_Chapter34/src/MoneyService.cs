/*
 * Implements a WCF service that hands out money quotes from a fixed in-memory dictionary of three
 * entries keyed 1 to 3. Callers get either a random quote (as bare text or as a serialized
 * MoneyQuote) or a quote looked up by its ID.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace Chapter_34
{
    #region Service Contract Definition
    [ServiceContract(Namespace = "http://quotes.example/Services/MoneyTalk")]
    public interface IMoneyTalkService
    {
        [OperationContract]
        string GetQuoteString();

        /// <summary>
        /// WCF needs a unique name for each operation, so the two GetQuote overloads are published
        /// as GetQuote and GetQuoteByID.
        /// </summary>
        [OperationContract(Name = "GetQuote")]
        MoneyQuote GetQuote();

        [OperationContract(Name = "GetQuoteByID")]
        MoneyQuote GetQuote(int id);
    }
    #endregion

    /// <summary>
    /// Only members marked DataMember are serialized to callers.
    /// </summary>
    [DataContract(Namespace = "http://quotes.example/Services/MoneyTalk")]
    public class MoneyQuote
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Author { get; set; }

        [DataMember]
        public string Quote { get; set; }
    }

    public class MoneyService : IMoneyTalkService
    {
        /// <summary>
        /// Each key equals its quote's ID, so ID lookups return the matching quote.
        /// </summary>
        private Dictionary<int, MoneyQuote> m_quotes = new Dictionary<int, MoneyQuote>()
        {
            { 1, new MoneyQuote { ID = 1, Author="R. Stone", Quote="A penny saved is too small, make it a buck." } },
            { 2, new MoneyQuote { ID = 2, Author="Rob S.", Quote="Keep your wooden nickel. It'll be worth something someday." } },
            { 3, new MoneyQuote { ID = 3, Author="R. S.", Quote="It's your dime, but you're better off dialing 10-10-XXX." } }
        };

        public string GetQuoteString()
        {
            // Get a random number 1, 2, or 3, 
            // and use it as a key into the quote dictionary
            int i = new Random().Next(3) + 1;

            // The key is always 1 to 3, so this lookup cannot miss.
            return m_quotes[i].Quote;
        }
        public MoneyQuote GetQuote()
        {
            // Get a random number 1, 2, or 3, 
            // and use it as a key into the quote dictionary
            int i = new Random().Next(3) + 1;

            return m_quotes[i];
        }

        public MoneyQuote GetQuote(int id)
        {
            // Any id outside 1 to 3, such as 0 or 4, throws KeyNotFoundException.
            return m_quotes[id];
        }
    }
}
