using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A condition a payer must meet, such as a cost.
    /// </summary>
    public interface IRequirement
    {
        string Id { get; }
        /// <summary>
        /// IsNull marks an empty requirement.
        /// </summary>
        bool IsNull { get; }
        string Icon { get; }
        string Description { get; }

        //Transform text for display
        string Text(IPayer payer);

        //Has the donator necessary resources for the payment
        bool Check(IPayer payer);

        //Number of availability delivery resources for the payment
        double Count(IPayer payer);

        //Percentage of donor enough resources for payment
        double Percent(IPayer payer);
        /// <summary>
        /// Refreshes cached state for the payer before Check, Count or Percent.
        /// </summary>
        void Update(IPayer payer);
    }
}
