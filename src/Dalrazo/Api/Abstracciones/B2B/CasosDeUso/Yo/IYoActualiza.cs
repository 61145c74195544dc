using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Yo;

/// <summary>Applies a JSON patch to the signed-in user and returns it as stored.</summary>
public interface IYoActualiza
{
    Yo Ejecuta(JsonPatchOperacion[] p_peticion);

    public record Yo(IdUsuario Id, Email Email, string Tip_user, int? Xxx_cod, string Nombre, string Empgrupo_cod, string Empgrupo_nom, string Emp_cod, string Emp_nom, string Idiomas_cod, string Idiomas_des, string Idioma);
}
