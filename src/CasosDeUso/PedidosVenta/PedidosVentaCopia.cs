/*
 * Copies an existing sales order into a new one for a given client and date, optionally
 * recalculating prices and discounts, and returns the new order's header. The repository first
 * judges the source order with Permite.Copiar. Only a valid verdict leads to CopiaPedido, and the
 * other verdicts become exceptions that carry the order number. Both steps run inside one
 * unidadDeTrabajo.Ejecuta call, whose result is the repository's Pedido. That record is then
 * mapped, outside the unit of work, into IPedidosVentaCopia.Pedido, turning the text postage field
 * into an enum.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Excepciones;
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.CasosDeUso.Atributos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

/// <summary>
/// The attribute pairs this class with IPedidosVentaCopia and a scoped lifetime.
/// </summary>
[CasoDeUso(typeof(IPedidosVentaCopia), ServiceLifetime.Scoped)]
public class PedidosVentaCopia : IPedidosVentaCopia
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDePedidosVenta repositorio;

    public PedidosVentaCopia(IUnidadDeTrabajo p_unidadDeTrabajo,IRepositorioDePedidosVenta repositorio)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    /// <summary>
    /// p_ggpedtip_cod and p_n_pedido name the source order, while p_ggclipr_cod, p_f_ped and
    /// p_recalcula go to the repository to shape the copy.
    /// </summary>
    public IPedidosVentaCopia.Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido,
        int p_ggclipr_cod, DateTime p_f_ped,IPedidosVentaCopia.RecalculaPreciosYDescuentos p_recalcula)
    {
        IRepositorioDePedidosVenta.Pedido pedido = unidadDeTrabajo.Ejecuta(()=>
        {

            // Unlike the delete use case, the valid branch returns the repository's copied order,
            // which becomes the lambda's result and so the value of pedido.
            switch (repositorio.Verificapedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, IRepositorioDePedidosVenta.Permite.Copiar))
            {  
                case IRepositorioDePedidosVenta.VerificacionPedido.NoExiste:
                   throw new NoExisteException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaCopia.NoExiste, p_n_pedido));
                case IRepositorioDePedidosVenta.VerificacionPedido.EsValido:
                    return repositorio.CopiaPedido(p_empgrupo_cod, p_emp_cod, p_ggpedtip_cod, p_n_pedido, 
                        p_ggclipr_cod, p_f_ped, p_recalcula);                    
                case IRepositorioDePedidosVenta.VerificacionPedido.NoEstaPermitido:
                    throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.PedidosVenta.PedidosVentaCopia.NoPermitido, p_n_pedido));
                // Any verdict without a branch above ends in NotSupportedException, and no copy is
                // attempted.
                default:
                    throw new NotSupportedException();

            }
            });
        // Each field of the repository record is read into a local first, and the locals are then
        // passed by position to the result constructor.
        string ggpedtip_cod = pedido.Ggpedtip_cod;                                                
        string ggpedtip_des = pedido.Ggpedtip_des;                                                
        int n_pedido = pedido.N_pedido;                                                    
        int ggclipr_cod = pedido.Ggclipr_cod;                                                
        string ggclipr_nom = pedido.Ggclipr_nom;                                                
        int? gvagente_cod = pedido.Gvagente_cod;                                                
        string gvagente_nom = pedido.Gvagente_nom;                                                
        DateTime f_ped = pedido.F_ped;                                                   
        string ggestado_cod = pedido.Ggestado_cod;                                                
        string ggestado_des = pedido.Ggestado_des;                                                
        string rsocial_cod = pedido.Rsocial_cod;                                                
        string rsocial_nom = pedido.Rsocial_nom;                                                
        string monedas_cod = pedido.Monedas_cod;                                                
        string monedas_des = pedido.Monedas_des;                                                
        string ggmenvio_cod = pedido.Ggmenvio_cod;                                                
        string ggmenvio_des = pedido.Ggmenvio_des;                                                
        // Maps the stored text to the enum by exact, case-sensitive match, so "SIN-DETERMINAR"
        // with a hyphen becomes SIN_DETERMINAR. Any other text, null included, throws
        // NotSupportedException after the copy call has already returned.
        IPedidosVentaCopia.Pedido.PedidoPortPag portpag = pedido.Portpag switch
        {
            "DEBIDOS"       => IPedidosVentaCopia.Pedido.PedidoPortPag.DEBIDOS,
            "PAGADOS"       => IPedidosVentaCopia.Pedido.PedidoPortPag.PAGADOS,
            "CARGADOS"      => IPedidosVentaCopia.Pedido.PedidoPortPag.CARGADOS,
            "SIN-DETERMINAR"=> IPedidosVentaCopia.Pedido.PedidoPortPag.SIN_DETERMINAR,
            _ => throw new NotSupportedException()
        };                                                  
        // Nullable fields such as this one pass through unchanged, null included.
        string? atte = pedido.Atte;                                                     
        // The four amounts and importe_rec are taken as the repository computed them, and nothing
        // is recalculated here.
        decimal importe_lineas = pedido.Importe_lineas;                                               
        decimal importe_dto = pedido.Importe_dto;                                         
        decimal importe_impu = pedido.Importe_impu;                                             
        decimal importe_total = pedido.Importe_total;                                            
        string? hist_sn = pedido.Hist_sn;                                                 
        string? su_ref_ped = pedido.Su_ref_ped;                                              
        string? clasifCli1 = pedido.ClasifCli1;                                              
        string? clasifCli2 = pedido.ClasifCli2;                                              
        string? clasifCli3 = pedido.ClasifCli3;                                              
        string? comentario = pedido.Comentario;                                               
        decimal importe_rec = pedido.Importe_rec;                                             
        string? monedas_iso = pedido.Monedas_iso;
        // Arguments are positional, so their order must match the constructor of
        // IPedidosVentaCopia.Pedido. Swapping two of the many string arguments would still compile
        // but would put values in the wrong fields.
        return new
        (
        ggpedtip_cod,    
        ggpedtip_des,    
        n_pedido,        
        ggclipr_cod,     
        ggclipr_nom,     
        gvagente_cod,    
        gvagente_nom,    
        f_ped,           
        ggestado_cod,    
        ggestado_des,    
        rsocial_cod,     
        rsocial_nom,     
        monedas_cod,     
        monedas_des,     
        ggmenvio_cod,    
        ggmenvio_des,    
        portpag,         
        atte,            
        importe_lineas,  
        importe_dto,     
        importe_impu,    
        importe_total,   
        hist_sn,         
        su_ref_ped,      
        clasifCli1,      
        clasifCli2,      
        clasifCli3,      
        comentario,      
        importe_rec,     
        monedas_iso      
            );
    }
}
