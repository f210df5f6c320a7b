using System;
using System.Linq.Expressions;

namespace Bridato.UtilsDivers
{
    public static class ObjectHelper
    {
        /// <summary>Nom du membre lu par l'expression, ex. () => enr.iPhase donne "iPhase".</summary>
        public static string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            Expression corps = expression.Body is UnaryExpression u ? u.Operand : expression.Body;
            return ((MemberExpression)corps).Member.Name;
        }
    }
}
