/*
 * Registers a scoped factory that builds a UsuarioDePeticion from the claims of the current HTTP
 * request, once per scope.
 */
using System.Security.Claims;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System.Text.Json.Serialization;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Inyecciones.Configuraciones;
using Dalrazo.Modelos;


namespace Dalrazo.Api.Modulo.B2B.Configuracion
{
   public static class ConfiguracionUsuarioDePeticion
   {
      public static void IncluyeUsuarioDePeticion(this ProveedorDeOpcionesDeInyeccion p_opciones)
      {
         p_opciones.Servicios().IncluyeScoped<UsuarioDePeticion>(p_proveedorDeServicios =>
         {
            HttpContext? contextoHttp = p_proveedorDeServicios.GetRequiredService<IHttpContextAccessor>().HttpContext;

            // Outside an HTTP request there is no context, and the factory returns null instead of
            // a user.
            if (contextoHttp is null)
            {
               return null;
            }

            ClaimsPrincipal? quien = contextoHttp.User;

            string? id = quien.FindFirstValue(ClaimTypes.NameIdentifier);
            string? email = quien.FindFirstValue(ClaimTypes.Email);
            string? rol = quien.FindFirstValue(ClaimTypes.Role);
            string? username = quien.FindFirstValue("usrnom_cod");
            string? xxx_cod = quien.FindFirstValue("xxx_cod");

            // A missing or empty xxx_cod claim becomes null, and a non-numeric one makes int.Parse
            // throw FormatException.
            int? xxxcod = string.IsNullOrEmpty(xxx_cod)
               ? null
               : int.Parse(xxx_cod);

            // Email and role are passed on even when their claims are missing; the null-forgiving
            // operator only silences nullable warnings.
            return new UsuarioDePeticion(id, (Email)email!, rol!, username, xxxcod);
         });
      }
   }
}
