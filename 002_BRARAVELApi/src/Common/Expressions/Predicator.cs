/*
 * Builds and combines LINQ predicate expression trees so conditions can be assembled at run time
 * and still be translated by query providers. And and Or rebuild both lambdas over one shared
 * parameter, with the nested visitor swapping each lambda's own parameter for it, then join the
 * bodies with AndAlso or OrElse. GetTrue and GetFalse give neutral seeds for chaining And or Or.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace BRARAVEL.Api.Common.Expressions
{
    public static class Predicator
    {
        public static Expression<Func<T, bool>> GetTrue<T>() { return f => true; }

        public static Expression<Func<T, bool>> GetFalse<T>() { return f => false; }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first,
            Expression<Func<T, bool>> second)
        {
            return first.AndAlso(second, Expression.AndAlso);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first,
            Expression<Func<T, bool>> second)
        {
            return first.AndAlso(second, Expression.OrElse);
        }
        
        private static Expression<Func<T, bool>> AndAlso<T>(
            this Expression<Func<T, bool>> expr1,
            Expression<Func<T, bool>> expr2,
            Func<Expression, Expression, BinaryExpression> func)
        {
            // A fresh parameter is required because each lambda has its own. Joining bodies that
            // refer to different parameters would leave one of them unbound in the new lambda.
            var parameter = Expression.Parameter(typeof(T));

            var leftVisitor = new ReplaceExpressionVisitor(expr1.Parameters[0], parameter);
            var left = leftVisitor.Visit(expr1.Body);

            var rightVisitor = new ReplaceExpressionVisitor(expr2.Parameters[0], parameter);
            var right = rightVisitor.Visit(expr2.Body);

            var lambdaBody = func(left, right);
            return Expression.Lambda<Func<T, bool>>(lambdaBody, parameter);
        }
        public static Expression<Func<T, bool>> AggregateAnd<T>(Expression<Func<T, bool>>[] input)
        {
            // Folds left to right with And. A single element is returned unchanged, and an empty
            // array throws InvalidOperationException from Aggregate.
            return input.Aggregate((l, r) => l.And(r));
        }
        
        private class ReplaceExpressionVisitor : ExpressionVisitor
        {
            private readonly Expression _oldValue;
            private readonly Expression _newValue;

            public ReplaceExpressionVisitor(Expression oldValue, Expression newValue)
            {
                _oldValue = oldValue;
                _newValue = newValue;
            }

            public override Expression Visit(Expression node)
            {
                // The match is by reference, so only the exact parameter object of the source
                // lambda is replaced.
                if (node == _oldValue)
                    return _newValue;

                return base.Visit(node);
            }
        }
        
    }
}
