// Stand-in for the platform's MVC helpers (Dalrazo.Mvc.*): model validation, the page-size check,
// response-header documentation and the enum binder.
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Dalrazo.Mvc.Atributos
{
    /// <summary>Answers 400 with the model-state errors before the action runs.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public class ValidacionDeModeloAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if (!context.ModelState.IsValid)
                context.Result = new BadRequestObjectResult(new ValidationProblemDetails(context.ModelState));
        }
    }

    /// <summary>A page size from 1 to 250; null passes.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class ElementosLimitadosAttribute : RangeAttribute
    {
        public ElementosLimitadosAttribute() : base(1, 250) { }
    }

    /// <summary>Documents a header the response carries.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ProduceCabeceraDeRespuestaAttribute(int statusCode, Type type, string name, string description) : Attribute
    {
        public int StatusCode { get; } = statusCode;

        public Type Type { get; } = type;

        public string Name { get; } = name;

        public string Description { get; } = description;
    }
}

namespace Dalrazo.Mvc.Binders
{
    /// <summary>Binds route and query values by the members' [EnumMember(Value)]; an unknown value
    /// is a model-state error.</summary>
    public class EnumBinder<T> : IModelBinder where T : struct, Enum
    {
        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            var texto = bindingContext.ValueProvider.GetValue(bindingContext.ModelName).FirstValue;
            if (string.IsNullOrEmpty(texto))
                return Task.CompletedTask;
            foreach (var campo in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var valor = campo.GetCustomAttribute<EnumMemberAttribute>()?.Value ?? campo.Name;
                if (string.Equals(valor, texto, StringComparison.OrdinalIgnoreCase))
                {
                    bindingContext.Result = ModelBindingResult.Success(campo.GetValue(null));
                    return Task.CompletedTask;
                }
            }
            bindingContext.ModelState.TryAddModelError(bindingContext.ModelName, $"Valor no válido: '{texto}'");
            return Task.CompletedTask;
        }
    }
}
