using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.UsuariosDalrazo;

namespace Dalrazo.Api.Modulo.B2B.Controladores.UsuariosDalrazo;

/// <summary>Respuesta de petición correcta a <see cref="UsuariosDalrazoController.AccionUsuariosDalrazoDameLista"/>.</summary>
[DataContract(Name = "UsuariosDalrazoDameListaOkUsuarioDalrazo")]
public class UsuariosDalrazoDameListaOkUsuarioDalrazo
{
  /// <summary>Código de Dalrazo.</summary>
  [Required] public string Cod { get; init; }

  /// <summary>Nombre del usuario.</summary>
  public string Nombre { get; init; }

  /// <summary>Inicializa los campos.</summary>
  public UsuariosDalrazoDameListaOkUsuarioDalrazo(string p_cod, string p_nombre)
  {
    // Cod is marked Required for model validation and documentation, but this constructor does not
    // check it, so a null code passes through to the response.
    Cod = p_cod;
    Nombre = p_nombre;
  }

  /// <summary>Crea un <see cref="UsuariosDalrazoDameListaOkUsuarioDalrazo"/> a partir de un <see cref="IUsuariosDalrazoDameLista.UsuarioDalrazo" />.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="UsuariosDalrazoController.AccionUsuariosDalrazoDameLista"/>. A null si el parámetro es null.
  /// </returns>
  public static UsuariosDalrazoDameListaOkUsuarioDalrazo AModeloDeRespuesta(IUsuariosDalrazoDameLista.UsuarioDalrazo p_valor) =>
      p_valor != null
          ? new UsuariosDalrazoDameListaOkUsuarioDalrazo(p_valor.Cod, p_valor.Nombre)
          : null;

  /// <summary>Crea un <see cref="UsuariosDalrazoDameListaOkUsuarioDalrazo"/> a partir de un <see cref="IUsuariosDalrazoDameLista.UsuarioDalrazo" />.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="UsuariosDalrazoController.AccionUsuariosDalrazoDameLista"/>. A null si el parámetro es null.
  /// </returns>
  public static UsuariosDalrazoDameListaOkUsuarioDalrazo DeModeloDeCasoDeUso(IUsuariosDalrazoDameLista.UsuarioDalrazo p_valor) =>
        AModeloDeRespuesta(p_valor);
}

/// <summary>Métodos de extensión para convertir a los modelos que se van a devolver.</summary>
public static class Extensiones
{
  /// <summary>Transforma el tipo indicado a un <see cref="UsuariosDalrazoDameListaOkUsuarioDalrazo" />.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="UsuariosDalrazoController.AccionUsuariosDalrazoDameLista"/>. A null si el parámetro es null.
  /// </returns>
  public static UsuariosDalrazoDameListaOkUsuarioDalrazo AModeloDeRespuesta(
    this IUsuariosDalrazoDameLista.UsuarioDalrazo p_valor) =>
      UsuariosDalrazoDameListaOkUsuarioDalrazo.AModeloDeRespuesta(p_valor);

  /// <summary>Transforma el tipo indicado a un <see cref="UsuariosDalrazoDameListaOkUsuarioDalrazo" />.</summary>
  /// <returns>
  /// Modelo de respuesta a la petición <see cref="UsuariosDalrazoController.AccionUsuariosDalrazoDameLista"/>. A null si el parámetro es null.
  /// </returns>
  public static UsuariosDalrazoDameListaOkUsuarioDalrazo ModeloDeRespuesta(
    this IUsuariosDalrazoDameLista.UsuarioDalrazo p_valor) =>
      UsuariosDalrazoDameListaOkUsuarioDalrazo.AModeloDeRespuesta(p_valor);
}
