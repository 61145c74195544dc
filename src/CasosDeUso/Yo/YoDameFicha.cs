/*
 * Reads the current user's record, looked up by the request user's email inside a unit of work,
 * and returns it as one of two profile shapes. A Tip_user of "AD" produces an administrator
 * profile carrying Usrnom_cod. Any other value produces an agent-or-client profile carrying
 * Xxx_cod. Both shapes take the id from the request user and the remaining fields, including the
 * culture, from the stored record.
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
   [CasoDeUsoAttribute(typeof(IYoDameFicha), ServiceLifetime.Scoped)]
   public class YoDameFicha : IYoDameFicha
   {
      private readonly IRepositorioDeUsuarios repositorio;
      private readonly IUnidadDeTrabajo unidadDeTrabajo;
      private readonly UsuarioDePeticion usuario;

      public YoDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeUsuarios repositorio, UsuarioDePeticion usuario)
      {
         this.unidadDeTrabajo = p_unidadDeTrabajo;
         this.repositorio = repositorio;
         this.usuario = usuario;
      }

      public IYoDameFicha.IYo Ejecuta()
      {
         return this.unidadDeTrabajo.Ejecuta<IYoDameFicha.IYo>(() =>
         {
            var u = this.repositorio.DameUsuario(this.usuario.Email.ToString());

            // The comparison is exact and case-sensitive, so only the string "AD" selects the
            // administrator shape.
            if (u.Tip_user == "AD")
            {
               return new IYoDameFicha.YoAdministrador(
                  (IdUsuario)this.usuario.Id,
                  (Email)u.Email,
                  u.Nombre,
                  
                  u.Empgrupo_cod,
                  u.Empgrupo_nom,
                  u.Emp_cod,
                  u.Emp_nom,
                  
                  u.Idiomas_cod,
                  u.Idiomas_des,
                  u.Culture_info,

                  u.Tip_user,
                  u.Usrnom_cod);
            }

            // Also reached for an empty or null Tip_user, since only an exact "AD" branches away.
            return new IYoDameFicha.YoAgenteOCliente(
               (IdUsuario)this.usuario.Id,
               (Email)u.Email,
               u.Nombre,

               u.Empgrupo_cod,
               u.Empgrupo_nom,
               u.Emp_cod,
               u.Emp_nom,

               u.Idiomas_cod,
               u.Idiomas_des,
               u.Culture_info,

               u.Tip_user,
               u.Xxx_cod);
         });
      }
   }
}
