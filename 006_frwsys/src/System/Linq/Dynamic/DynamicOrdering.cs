/*
 * Pairs the expression that selects an ordering key with a flag for its sort direction.
 */
namespace System.Linq.Dynamic
{
    using System.Linq.Expressions;

	internal class DynamicOrdering
	{
		public Expression Selector;
		public bool Ascending;
	}
}
