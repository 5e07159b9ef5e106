/*
 * Shows several ways to write the same string test: anonymous methods, lambdas, custom delegate
 * types and expression trees. Each one runs over a three-name list, and the results go to the
 * console. Main builds each form and hands some of them to helpers that only invoke the delegate
 * they are given. It then inspects a lambda's expression tree, builds an equal tree by hand,
 * compiles it and waits for a key press.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Chapter_16
{
    class Program
    {
        static void Main(string[] args)
        {
            Func<string, bool> findPerson = delegate(string lastName)
            {
                return (lastName == "Mayo");
            };

            Func<string, bool> findPerson2 = (lastName) => lastName == "Mayo";

            List<string> lastNames = new List<string> { "Einstein", "Gore", "Mayo" };
            // FindAll keeps the names for which the delegate returns true, so this leaves Einstein
            // and Gore.
            List<string> matchingNames = lastNames.FindAll(delegate(string lastName)
            {
                return (lastName != "Mayo");
            });

            matchingNames.ForEach(delegate(string lastName)
            {
                Console.WriteLine(lastName);
            });

            //New syntax

            lastNames.FindAll(lastName => lastName != "Mayo").ForEach(lastName => Console.WriteLine(lastName));

            // Every name gets the "Name: " prefix, and Mayo is printed as "Who?" instead of its
            // own value.
            lastNames.ForEach(delegate(string lastName)
            {
                Console.Write("Name: ");
                if (lastName != "Mayo")
                    Console.WriteLine(lastName);
                else
                    Console.WriteLine("Who?");
            });

            //Anonymous Method Signatures

            NameMatch nm = delegate(string lastName)
            {
                return (lastName == "Mayo");
            };
            TypeMatch<string> match = delegate(string lastName)
            {
                return (lastName == "Mayo");
            };
            // The result is a List<string> typed as object and holds only "Mayo". The next line
            // overwrites it.
            object o = GetMatchNormal(lastNames, nm);
            o = GetMatch(lastNames, match);

            Func<string, bool> whoIsIt = lastName => lastName == "Mayo";

            // Gives false, because "Beethoven" is not equal to "Mayo".
            bool itIs = whoIsIt("Beethoven");

            // The LINQ Count overload takes a Func<string, bool>, so the same delegate counts
            // matches, giving 1 here.
            int count = lastNames.Count(whoIsIt);

            Func<string> methodWithNoParameters = () => "I'm a no parameter lambda expression";

            Console.WriteLine(methodWithNoParameters());



            // Each character is moved by shift code units, so "HAL" with shift 1 becomes 'I', 'B',
            // 'M'.
            Func<string, int, string> encryptionDelegate = (string source, int shift) =>
            {
                char[] chars = new char[source.Length];
                for (int ctr = 0; ctr < source.Length; ctr++)
                    chars[ctr] = (char)(source[ctr] + shift);
                return new string(chars);
            };

            string superSecret = "HAL";
            int secretKey = 1;
            string encrypted = EncryptString(superSecret, secretKey, encryptionDelegate);

            // The same algorithm is written inline, so this gives the same result as the previous
            // call.
            encrypted = EncryptString(superSecret, secretKey, (string source, int shift) =>
            {
                char[] chars = new char[source.Length];
                for (int ctr = 0; ctr < source.Length; ctr++)
                    chars[ctr] = (char)(source[ctr] + shift);
                return new string(chars);
            });

            Console.WriteLine("Encrypted Secret: " + encrypted);

            //Expression Tree 

            count = lastNames.Count(
                      delegate(string lastName)
                      {
                          return (lastName == "Mayo");
                      });

            Expression<Func<string, bool>> express;

            // Assigned to Expression<>, the lambda becomes a tree of nodes describing the code
            // instead of a delegate that can be called.
            express = (lastName) => lastName == "Mayo";

            Expression<NameMatch> matchExpress;

            // The same lambda fits the custom NameMatch delegate, because only the signature has
            // to match.
            matchExpress = (lastName) => lastName == "Mayo";

            Console.WriteLine("Type: " + express.Type);
            Console.WriteLine("Node Type: " + express.NodeType);

            foreach(ParameterExpression parameter in express.Parameters)
            {
                Console.WriteLine("Parameter: " + parameter);
            }
            Console.WriteLine("Body: " + express.Body);

            // If you want the complete lambda expression just evaluate Expression object
            Console.WriteLine(express);

            // The cast works because the body is an equality comparison. A body of another kind
            // would throw InvalidCastException.
            BinaryExpression binExpression = (BinaryExpression)express.Body;

            Console.WriteLine("Body Parts:\n\tLeft: {0}\n\tRight: {1}\n\tNode Type: {2}",
                binExpression.Left, binExpression.Right, binExpression.NodeType);


            // The same ParameterExpression instance must appear both in the body and in the
            // parameter list. Otherwise Compile fails, because the body's parameter is not bound.
            ParameterExpression paramExpression = Expression.Parameter(typeof(string), "lastName");
            ConstantExpression constExpression = Expression.Constant("Mayo", typeof(string));
            Expression<Func<string, bool>> expression = Expression.Lambda<Func<string, bool>>(
                Expression.MakeBinary(ExpressionType.Equal, paramExpression, constExpression),
                new List<ParameterExpression> { paramExpression });

            // Compile turns the tree into a callable delegate, which prints True for "Mayo".
            Func<string, bool> dynamicLambda = expression.Compile();

            Console.WriteLine("dynamicLambda(\"Mayo\"): " + dynamicLambda("Mayo"));


            Console.ReadKey();

        }

        /// <summary>
        /// Contains no logic of its own and returns whatever the supplied algorithm produces for
        /// the text and key.
        /// </summary>
        private static string EncryptString(string plainText, int privateKey,
                                       Func<string, int, string> encryptAlgorithm)

        {
            return encryptAlgorithm(plainText, privateKey);
        }

        /// <summary>
        /// Builds a new list of the names the predicate accepts, in their original order, and
        /// leaves the input unchanged.
        /// </summary>
        static object GetMatchNormal(List<string> lastNames, NameMatch predicate)
        {
            List<string> matches = new List<string>();

            foreach (string oneName in lastNames)
            {
                if (predicate(oneName))
                {
                    matches.Add(oneName);
                }
            }
            return matches;
        }

        /// <summary>
        /// The generic delegate lets the same filter work for lists of any element type.
        /// </summary>
        static object GetMatch<TMatch>(List<TMatch> lastNames, TypeMatch<TMatch> predicate)
        {
            List<TMatch> matches = new List<TMatch>();

            foreach (TMatch oneName in lastNames)
            {
                if (predicate(oneName))
                {
                    matches.Add(oneName);
                }
            }
            return matches;
        }
    }

    /// <summary>
    /// Has the same shape as Func&lt;string, bool&gt;, but it is a separate type, so the two do not
    /// convert into each other.
    /// </summary>
    delegate bool NameMatch(string name);

    delegate bool TypeMatch<T>(T name);
}
