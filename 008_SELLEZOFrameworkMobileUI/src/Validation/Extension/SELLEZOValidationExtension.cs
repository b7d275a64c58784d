using SELLEZO.Framework.Mobile.UI.Validation.Interfaces;
using System;
using System.Reflection;
using System.Linq.Expressions;

namespace SELLEZO.Framework.Mobile.UI.Validation.Extension
{
    /// <summary>
    /// Classe de validação com regras automáticas.
    /// </summary>
    public static class SELLEZOValidationExtension
    {
        #region Add Validations

        /// <summary>
        /// Metodo para validar uma propriedade na qual a regra não precisa de um valor. 
        /// </summary>
        /// <typeparam name="TCriteria">Classe da regra</typeparam>
        /// <param name="model">Model que esta sendo validado</param>
        /// <param name="expression">Propriedade a ser validada</param>
        /// <param name="customMessage">Mensagem personalizada.</param>
        public static void AddValidation<TCriteria>(this ISMCModelValidation model, Expression<Func<Object>> expression, string customMessage = null) where TCriteria : class
        {
            // The expression must be a property access, such as () => Name. For value-type
            // properties the compiler wraps it in a conversion to Object, which is unwrapped here.
            PropertyInfo propertyInfo = (((expression.Body is UnaryExpression ? ((UnaryExpression)expression.Body).Operand : expression.Body) as MemberExpression).Member) as PropertyInfo;
            // TCriteria needs a public constructor taking (model, PropertyInfo, string) in that
            // order, and it must implement ISMCValidationCriteria for the cast below.
            Object criteria = Activator.CreateInstance(typeof(TCriteria), new Object[] { model, propertyInfo, customMessage });
            model.Criterias.Add((ISMCValidationCriteria)criteria);
        }

        /// <summary>
        /// Metodo para validar uma propriedade na qual a regra precisa de um valor. 
        /// </summary>
        /// <typeparam name="TCriteria">Classe da regra</typeparam>
        /// <param name="model">Model que esta sendo validado</param>
        /// <param name="expression">Propriedade a ser validada</param>
        /// <param name="customMessage">Mensagem personalizada.</param>
        /// <param name="value">Valor da regra</param>
        public static void AddValidation<TCriteria>(this ISMCModelValidation model, Expression<Func<Object>> expression, Int32 value, string customMessage = null) where TCriteria : class
        {
            // For a value-type property, such as Int32 or DateTime, the compiler wraps it in a
            // conversion to Object, so the member access is the operand of a UnaryExpression;
            // a reference-type property arrives as a direct member access.
            PropertyInfo propertyInfo = (((expression.Body is UnaryExpression ? ((UnaryExpression)expression.Body).Operand : expression.Body) as MemberExpression).Member) as PropertyInfo;
            // TCriteria needs a public constructor taking (model, PropertyInfo, Int32, string) in
            // that order.
            Object criteria = Activator.CreateInstance(typeof(TCriteria), new Object[] { model, propertyInfo, value, customMessage });
            model.Criterias.Add((ISMCValidationCriteria)criteria);
        }

        #endregion Add Validations
    }
}
