/*
 * Defines a query parameter whose values are fixed once it is built, and a list type that collects
 * such parameters in order.
 */
using System.Collections.Generic;
using System.Data;

namespace ZalvoviaConnector.Classes
{
    /// <summary>
    /// One query parameter; DatabaseContext binds it by its position in Parameters.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// The setters are private, so this constructor is the only place a parameter's values are
        /// set.
        /// </summary>
        public Parameter(string name, DbType dbType, ParameterDirection direction, object value)
        {
            Name = name;
            DbType = dbType;
            Direction = direction;
            Value = value;
        }

        public string Name { get; private set; }

        public DbType DbType { get; private set; }

        public ParameterDirection Direction { get; private set; }

        public object Value { get; private set; }
    }

    /// <summary>
    /// Parameters adds no members of its own, so items keep the order in which they were added.
    /// </summary>
    public class Parameters : List<Parameter>
    {
    }
}
