/*
 * Holds the reply to IWCFServiceProxy.AddOfflinePunches: an overall success flag and a boolean
 * result per Guid key.
 */
using PC600.Infrastructure.BusinessEntities;
using System;
using System.Collections.Generic;

namespace PC600.WCF.Interfaces.Models
{
    public class AddOfflinePunchesResultModel
    {
        /// <summary>
        /// The empty constructor does not create this dictionary, so it stays null until assigned.
        /// </summary>
        public Dictionary<Guid, bool> Results { get; set; }
        public bool Success { get; set; }
        public AddOfflinePunchesResultModel()
        {

        }
    }
}
