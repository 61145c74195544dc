/*
 * Creates a sales order with its lines and optional shipping and invoicing addresses, all inside
 * one unit of work. Everything is checked before any write. The company, the customer (in general
 * and for order documents) and the order type come first, then every line. Next the order header
 * is created, followed by each line in the order given, then the addresses. Finally the stored
 * order is read back and mapped to the interface's record. In this mapping the carriage-payment
 * value travels as text, "PAGADOS", "DEBIDOS", "CARGADOS" or "SIN-DETERMINAR", converted by
 * PortPag on the way in and by the switch on the way out.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;
using Dalrazo.Api.Modulo.B2B.Excepciones;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Textos = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.PedidosVenta.PedidosVentaCrea;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

/// <summary>
/// Creates an order with its lines and addresses. Each line is checked for the customer first:
/// when auditing, every failing line is reported at once (PedidosAuditoriaNoValidaException);
/// otherwise the first failure is thrown as it is.
/// </summary>
[CasoDeUso(typeof(IPedidosVentaCrea), ServiceLifetime.Scoped)]
public class PedidosVentaCrea : IPedidosVentaCrea
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosVenta repositorio;
    private readonly IRepositorioDeClientes repositorioDeClientes;
    private readonly IRepositorioDeArticulos repositorioDeArticulos;
    private readonly IVerificaciones verificaciones;
    private readonly UsuarioDePeticion usuario;

    public PedidosVentaCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDePedidosVenta p_repositorio,
        IRepositorioDeClientes p_repositorioDeClientes, IRepositorioDeArticulos p_repositorioDeArticulos,
        IVerificaciones p_verificaciones, UsuarioDePeticion p_usuario)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        repositorioDeClientes = p_repositorioDeClientes;
        repositorioDeArticulos = p_repositorioDeArticulos;
        verificaciones = p_verificaciones;
        usuario = p_usuario;
    }

    /// <summary>
    /// p_auditar decides how line errors surface. When it is false the first bad line throws its
    /// own exception; when it is true all bad lines are collected first.
    /// </summary>
    public IPedidosVentaCrea.Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod, bool p_auditar, string p_ggpedtip_cod,
        int p_ggclipr_cod, DateTime? p_f_pedido, string? p_ggestado_cod, string? p_ggmenvio_cod, IPedidosVentaCrea.PedidoPortPag p_portpag,
        string? p_atte, string? p_su_ref_ped, string? p_comentario, IPedidosVentaCrea.PedidoDireccionEnvio? p_dirEnvio,
        IPedidosVentaCrea.PedidoDireccionFactura? p_dirFactura, IPedidosVentaCrea.PedidoLinea[] p_lineas)
    {
        // A missing order date becomes today, and the same date is used both to check the articles
        // and to create the order.
        var f_pedido = p_f_pedido ?? DateTime.Today;

        var pedido = unidadDeTrabajo.Ejecuta(() =>
        {
            // The company check runs first, so an unknown company fails before any customer or
            // type lookup.
            verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

            VerificaCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod);

            // "PED" selects order documents; a type that is not valid for them stops the request
            // with ParametrosIncorrectosException.
            var tipo = repositorio.DameDatosTipoDocum(p_empgrupo_cod, p_emp_cod, "PED", p_ggpedtip_cod);
            if (!tipo.Ok)
            {
                throw new ParametrosIncorrectosException(string.Format(Textos.TipoPedido, p_ggpedtip_cod));
            }

            // Lines are checked before CreaPedido, so a bad line means no order is created. A null
            // line array counts as empty, so an order without lines passes.
            VerificaLineas(p_empgrupo_cod, p_emp_cod, p_auditar, p_ggclipr_cod, f_pedido, p_lineas ?? []);

            // The number returned here identifies the new order for the lines, addresses and final
            // read-back below.
            var n_pedido = repositorio.CreaPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_ggclipr_cod, f_pedido,
                p_ggestado_cod, p_ggmenvio_cod, PortPag(p_portpag), p_atte, p_su_ref_ped, p_comentario);

            // Lines are created in the same order they were checked, so the indexes reported by
            // VerificaLineas match the positions in p_lineas.
            foreach (var linea in p_lineas ?? [])
            {
                repositorio.CreaLinea(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, n_pedido, linea.Gaart_cod, linea.Descrip, linea.Gaalmnom_cod,
                    linea.C_uni1, linea.Pr_precio, linea.Pj_dtomed, linea.F_entrprev, linea.Motivo);
            }

            // "ENV" marks the shipping address, and "FAC" below marks the invoicing one; an absent
            // address is simply not created.
            if (p_dirEnvio is not null)
            {
                repositorio.CreaDireccion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, n_pedido, new IRepositorioDePedidosVenta.Direccion("ENV",
                    p_dirEnvio.Rsocdir_cod, p_dirEnvio.Rsocdir_nom, p_dirEnvio.Dir, p_dirEnvio.Cod_postal, p_dirEnvio.Poblac_cod, p_dirEnvio.Poblac_nom,
                    p_dirEnvio.Provi_cod, p_dirEnvio.Provi_nom, p_dirEnvio.Paises_cod, p_dirEnvio.Paises_nom, p_dirEnvio.Telefono, p_dirEnvio.Email?.Value, p_dirEnvio.Telefax));
            }

            if (p_dirFactura is not null)
            {
                repositorio.CreaDireccion(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, n_pedido, new IRepositorioDePedidosVenta.Direccion("FAC",
                    p_dirFactura.Rsocdir_cod, p_dirFactura.Rsocdir_nom, p_dirFactura.Dir, p_dirFactura.Cod_postal, p_dirFactura.Poblac_cod, p_dirFactura.Poblac_nom,
                    p_dirFactura.Provi_cod, p_dirFactura.Provi_nom, p_dirFactura.Paises_cod, p_dirFactura.Paises_nom, p_dirFactura.Telefono, p_dirFactura.Email?.Value, p_dirFactura.Telefax));
            }

            // The order is read back after every write, so totals and descriptions come from the
            // repository, not from the request.
            return repositorio.DameFichaPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, n_pedido);
        });

        // A carriage-payment text other than the four known values throws NotSupportedException
        // after the order is already written inside the unit of work.
        return new IPedidosVentaCrea.Pedido(pedido.Ggpedtip_cod, pedido.Ggpedtip_des, pedido.N_pedido, pedido.Ggclipr_cod, pedido.Ggclipr_nom,
            pedido.Gvagente_cod, pedido.Gvagente_nom, pedido.F_ped, pedido.Ggestado_cod, pedido.Ggestado_des, pedido.Rsocial_cod, pedido.Rsocial_nom,
            pedido.Monedas_cod, pedido.Monedas_des, pedido.Ggmenvio_cod, pedido.Ggmenvio_des,
            pedido.Portpag switch
            {
                "PAGADOS" => IPedidosVentaCrea.Pedido.PedidoPortPag.Pagados,
                "DEBIDOS" => IPedidosVentaCrea.Pedido.PedidoPortPag.Debidos,
                "CARGADOS" => IPedidosVentaCrea.Pedido.PedidoPortPag.Cargados,
                "SIN-DETERMINAR" => IPedidosVentaCrea.Pedido.PedidoPortPag.Sin_determinar,
                _ => throw new NotSupportedException()
            },
            pedido.Atte, pedido.Importe_lineas, pedido.Importe_dto, pedido.Importe_impu, pedido.Importe_total, pedido.Hist_sn, pedido.Su_ref_ped,
            pedido.ClasifCli1, pedido.ClasifCli2, pedido.ClasifCli3, pedido.Comentario, pedido.Importe_rec, pedido.Monedas_iso);
    }

    /// <summary>
    /// Any value other than Pagados, Debidos or Cargados, including one outside the enum, is stored
    /// as "SIN-DETERMINAR". For example, Debidos is stored as "DEBIDOS" and maps back to Debidos
    /// when read.
    /// </summary>
    private static string PortPag(IPedidosVentaCrea.PedidoPortPag p_portpag) => p_portpag switch
    {
        IPedidosVentaCrea.PedidoPortPag.Pagados => "PAGADOS",
        IPedidosVentaCrea.PedidoPortPag.Debidos => "DEBIDOS",
        IPedidosVentaCrea.PedidoPortPag.Cargados => "CARGADOS",
        _ => "SIN-DETERMINAR",
    };

    /// <summary>The customer must exist, be one the user may see and take orders.</summary>
    private void VerificaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod)
    {
        // The document-specific check for "PED" only runs when the general customer check returned
        // Ok, so the first failure found is the one reported.
        var verificacion = repositorioDeClientes.VerificaCliente(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod);
        if (verificacion == IRepositorioDeClientes.VerificacionCliente.Ok)
        {
            verificacion = repositorioDeClientes.VerificaClienteDoc(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, "PED");
        }

        // Only NoExiste and NoPermiteInsercion throw; any other result, Ok included, lets the
        // order continue.
        switch (verificacion)
        {
            case IRepositorioDeClientes.VerificacionCliente.NoExiste:
                throw new NoExisteException(string.Format(Textos.ClienteNoExiste, p_ggclipr_cod));
            case IRepositorioDeClientes.VerificacionCliente.NoPermiteInsercion:
                throw new NoPermitidoException(string.Format(Textos.ClienteNoPermitido, p_ggclipr_cod));
        }

    }

    /// <summary>
    /// Each line is checked at its zero-based position. For example, with three lines where the
    /// second has quantity 0 and the third an unknown article, auditing reports indexes 1 and 2
    /// together, while not auditing throws for index 1 and never checks index 2.
    /// </summary>
    private void VerificaLineas(string p_empgrupo_cod, string p_emp_cod, bool p_auditar, int p_ggclipr_cod, DateTime p_f_pedido, IPedidosVentaCrea.PedidoLinea[] p_lineas)
    {
        // Holds the failing lines only when auditing; without auditing the method throws before
        // anything is added.
        var errores = new List<PedidosVentaCreaSolicitudIncorrectaPedido.PedidosVentaCreaSolicitudIncorrectaPedidoLinea>();

        foreach (var (linea, indice) in p_lineas.Select((p_linea, p_indice) => (p_linea, p_indice)))
        {
            Exception? error = null;
            // A zero or negative quantity is an error without asking the article repository.
            if (linea.C_uni1 <= 0)
            {
                error = new ParametrosIncorrectosException(string.Format(Textos.Cantidad, indice));
            }
            else
            {
                // The article is checked for this customer with the line's quantity and the order
                // date; the second value of the tuple is not used.
                var (verificacion, _) = repositorioDeArticulos.VerificaArticuloDocumCli(p_empgrupo_cod, p_emp_cod, p_ggclipr_cod, linea.Gaart_cod, linea.C_uni1, p_f_pedido);
                // Permitido means no error, NoExiste gets its own message, and every other result
                // counts as not permitted.
                error = verificacion switch
                {
                    IRepositorioDeArticulos.VerificacionArticuloDocum.Permitido => null,
                    IRepositorioDeArticulos.VerificacionArticuloDocum.NoExiste => new NoExisteException(string.Format(Textos.ArticuloNoExiste, linea.Gaart_cod)),
                    _ => new NoPermitidoException(string.Format(Textos.ArticuloNoPermitido, linea.Gaart_cod)),
                };
            }

            if (error is null)
            {
                continue;
            }
            if (!p_auditar)
            {
                throw error;
            }
            // The report keeps the line's own data plus the message of the error it would have
            // thrown.
            errores.Add(new(indice, linea.Gaart_cod, linea.Descrip, linea.Gaalmnom_cod, linea.C_uni1, linea.Pr_precio, linea.Pj_dtomed, linea.Motivo, linea.F_entrprev, error.Message));
        }

        // Auditing throws once, after all lines are checked, and only when at least one line
        // failed.
        if (errores.Count > 0)
        {
            throw new PedidosAuditoriaNoValidaException(Textos.AuditoriaNoValida,
                new PedidosVentaCreaSolicitudIncorrectaPedido(Textos.AuditoriaNoValida, errores.ToArray()));
        }
    }
}
