/*
 * True gives a filter that passes every item, and And and Or extend a filter one condition at a
 * time, each building a new lambda on the first filter's parameter, so a query can be narrowed
 * step by step. For example, True<T>().And(x => x.A).Or(y => y.B) gives x => (true && x.A) || x.B.
 */
using System.Linq.Expressions;

namespace eService.Common
{
    /// <summary>
    /// Joins filter expressions into one that Entity Framework can translate: the second body is
    /// rewritten onto the first expression's parameter instead of being invoked.
    /// </summary>
    public static class PredicateBuilder
    {
        public static Expression<Func<T, bool>> True<T>()
        {
            return item => true;
        }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            return Join(first, second, Expression.AndAlso);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            return Join(first, second, Expression.OrElse);
        }

        private static Expression<Func<T, bool>> Join<T>(Expression<Func<T, bool>> first, Expression<Func<T, bool>> second, Func<Expression, Expression, BinaryExpression> join)
        {
            // Replaces second's parameter with first's so the joined body refers to a single
            // parameter; a body that keeps the other parameter would not be bound by the new
            // lambda.
            Expression secondBody = new ParameterReplacer(second.Parameters[0], first.Parameters[0]).Visit(second.Body);
            return Expression.Lambda<Func<T, bool>>(join(first.Body, secondBody), first.Parameters);
        }

        private class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression from;
            private readonly ParameterExpression to;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                this.from = from;
                this.to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                // Only that exact parameter object is swapped, and every other parameter is left
                // unchanged.
                return node == from ? to : base.VisitParameter(node);
            }
        }
    }
}
