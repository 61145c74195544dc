using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Usuarios;

/// <summary>Deletes a user other than the one asking.</summary>
public interface IUsuariosBorra
{
    void Ejecuta(IdUsuario p_id);
}
