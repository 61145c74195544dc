namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeSeccionesAjustes
{
    /// <summary>The section as stored for the company, else its defaults, read as T.</summary>
    T DameValores<T>(string p_empgrupo_cod, string p_emp_cod, string p_seccion);

    /// <summary>Stores the section's document for the company.</summary>
    void ActualizaValores(string p_empgrupo_cod, string p_emp_cod, string p_seccion, object p_valores);

    /// <summary>The order type that orders of the cart's offer type become; null: none.</summary>
    string? VerificaCarritoOferta(string p_empgrupo_cod, string p_emp_cod, string p_tipoOferta);

    /// <summary>Whether the print option exists for orders of the type.</summary>
    VerificacionCarrito VerificaCarritoImp(string p_empgrupo_cod, string p_emp_cod, string p_tipoPedido, string p_opcion);

    public enum VerificacionCarrito { Ok, NoExisteOpcion }
}
