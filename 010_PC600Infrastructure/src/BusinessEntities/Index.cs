/*
 * Pairs a Name with a SQL string through plain auto-properties, without validation.
 */
using System;

namespace PC600.Infrastructure.BusinessEntities
{
    public class Index
    {
        public string Name { get; set; }
        public string SQL { get; set; }
    }
}
