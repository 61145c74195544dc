/*
 * Contract with no parameters. The result is a YoAdministrador or a YoAgenteOCliente behind the
 * empty IYo marker, so callers tell them apart by type. Xxx_cod is a string in the first and an
 * int? in the second.
 */
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Yo;

/// <summary>The signed-in user, in the shape of its profile.</summary>
public interface IYoDameFicha
{
    IYo Ejecuta();

    public interface IYo;

    public record YoAdministrador(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, string Xxx_cod) : IYo;

    public record YoAgenteOCliente(IdUsuario Id, Email Email, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma, string Tip_user, int? Xxx_cod) : IYo;
}
