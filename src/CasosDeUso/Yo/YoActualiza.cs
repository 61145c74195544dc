/*
 * Applies a patch to the current user's own record and returns the stored state afterwards. The
 * update and the reload run inside a single unit-of-work call, so the returned data is read after
 * the update. The user is found by the request user's email. The result takes its id from the
 * request user and its culture name from the request language, and every other field from the
 * reloaded record.
 */
using Microsoft.Extensions.DependencyInjection;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Yo;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Idiomas.Modelos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Yo
{
   [CasoDeUsoAttribute(typeof(IYoActualiza), ServiceLifetime.Scoped)]
   public class YoActualiza : IYoActualiza
   {
      private readonly IRepositorioDeUsuarios repositorio;
      private readonly UsuarioDePeticion usuario;
      private readonly IUnidadDeTrabajo unidadDeTrabajo;
      private readonly IdiomaDePeticion idioma;

      public YoActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeUsuarios repositorio, UsuarioDePeticion usuario, IdiomaDePeticion idioma)
      {
         this.unidadDeTrabajo = p_unidadDeTrabajo;
         this.repositorio = repositorio;
         this.usuario = usuario;
         this.idioma = idioma;
      }

      public IYoActualiza.Yo Ejecuta(Dalrazo.Jsons.Modelos.JsonPatchOperacion[] p_peticion)
      {
         var usuarioEnBd = this.unidadDeTrabajo.Ejecuta(() =>
         {
            // The fixed "B2B" argument is sent with every update made through this use case.
            this.repositorio.ActualizaYo(                
               this.usuario.Email.ToString(),
               "B2B", 
               p_peticion);

            return repositorio.DameUsuario(this.usuario.Email.ToString());
         });

         return new IYoActualiza.Yo(
            (IdUsuario)usuario.Id,
            (Email)usuarioEnBd.Email,

            usuarioEnBd.Tip_user,
            usuarioEnBd.Xxx_cod,
            usuarioEnBd.Nombre,

            usuarioEnBd.Empgrupo_cod,
            usuarioEnBd.Empgrupo_nom,
            usuarioEnBd.Emp_cod,
            usuarioEnBd.Emp_nom,
            
            usuarioEnBd.Idiomas_cod,
            usuarioEnBd.Idiomas_des,
            idioma.CultureInfo.Name);
      }
   }
}
