/*
 * Declares the AutoMapper maps between the spray-curing domain types and their DTOs, input DTOs
 * and event transfer objects (Etos). Maps from entities to output types check the destination
 * side, so each output member with no matching entity member has to be ignored explicitly. Maps
 * from input DTOs to entities check the source side, so every input member must land on an entity
 * member. Ignored members such as ClientName and NodeName are left unset by these maps.
 * SprayCuringApplicationModule registers this profile with validation, so a member that is neither
 * matched nor ignored is reported when the configuration is validated.
 */
using AutoMapper;
using Zalvotia.Ics.SprayCuring.Clients;
using Zalvotia.Ics.SprayCuring.Clients.Dtos;
using Zalvotia.Ics.SprayCuring.Clients.Etos;
using Zalvotia.Ics.SprayCuring.Components;
using Zalvotia.Ics.SprayCuring.Components.Dtos;
using Zalvotia.Ics.SprayCuring.Records;
using Zalvotia.Ics.SprayCuring.Records.Dtos;
using Zalvotia.Ics.SprayCuring.Records.Etos;

namespace Zalvotia.Ics.SprayCuring;

public class SprayCuringApplicationAutoMapperProfile : Profile
{
    public SprayCuringApplicationAutoMapperProfile()
    {
        CreateMap<SprayCuringClient, SprayCuringClientDto>();
        // With MemberList.Source, every input DTO property must match an entity member, while
        // entity members missing from the DTO, such as Id, are not checked.
        CreateMap<CreateUpdateSprayCuringClientDto, SprayCuringClient>(MemberList.Source);
        
        // CurrentState and ComponentName have no counterpart on the node entity, so they are
        // ignored to pass validation and stay unset.
        CreateMap<SprayCuringClientNode, SprayCuringClientNodeDto>()
            .ForMember(x=>x.CurrentState, options=>options.Ignore())
            .ForMember(x=>x.ComponentName, options=>options.Ignore());
        CreateMap<CreateUpdateSprayCuringClientNodeDto, SprayCuringClientNode>(MemberList.Source);
        CreateMap<SprayCuringClientNodeSettingInputDto, SprayCuringClientNode>(MemberList.Source);
        // The Eto names the key NodeId, so it is taken explicitly from the entity's Id.
        CreateMap<SprayCuringClientNode, SprayCuringClientNodeSettingEto>()
            .ForMember(x => x.NodeId, opts => opts.MapFrom(s => s.Id));

        CreateMap<SprayCuringTempHumidityClient, SprayCuringTempHumidityClientDto>();
        CreateMap<CreateUpdateSprayCuringTempHumidityClientDto, SprayCuringTempHumidityClient>(MemberList.Source);

        CreateMap<SparyCuringRecord, SparyCuringRecordDto>()
            .ForMember(x=>x.ClientName, options=>options.Ignore())
            .ForMember(x=>x.NodeName, options=>options.Ignore());

        CreateMap<SparyCuringTempHumidityRecord, SparyCuringTempHumidityRecordDto>()
            .ForMember(x => x.ClientName, options => options.Ignore());
        CreateMap<SparyCuringTempHumidityRecord, SparyCuringTempHumidityRecordEto>()
            .ForMember(x => x.ClientName, options => options.Ignore())
            .ForMember(x => x.NodeName, options => options.Ignore());
        

        CreateMap<SparyCuringWaterRecord, SparyCuringWaterRecordDto>()
            .ForMember(x => x.ClientName, options => options.Ignore())
            .ForMember(x => x.NodeName, options => options.Ignore());
        CreateMap<SparyCuringWaterRecord, SparyCuringWaterRecordEto>()
            .ForMember(x => x.ClientName, options => options.Ignore())
            .ForMember(x => x.NodeName, options => options.Ignore());
        
        CreateMap<SprayCuringClientRule, SprayCuringClientRuleDto>();
        CreateMap<CreateUpdateSprayCuringClientRuleDto, SprayCuringClientRule>(MemberList.Source);

        CreateMap<SprayCuringClientRule, SprayCuringClientRuleEto>();

        CreateMap<Records.Ctos.SprayCuringRecordCurrentStateCto, Records.Etos.SprayCuringRecordCurrentStateEto>();
        
      
        CreateMap<SprayCuringClientAutoTime, SprayCuringClientAutoTimeDto>()
            .ForMember(_ => _.ClientName, opts => opts.Ignore());
        // The distributed entity event mapping in SprayCuringApplicationModule depends on this
        // map.
        CreateMap<SprayCuringClientAutoTime, SprayCuringClientAutoTimeEto>()
            .ForMember(_ => _.ClientName, opts => opts.Ignore());

        CreateMap<CreateSprayCuringClientAutoTimeDto, SprayCuringClientAutoTime>(MemberList.Source);
        CreateMap<UpdateSprayCuringClientAutoTimeDto, SprayCuringClientAutoTime>(MemberList.Source);

        CreateMap<SprayCuringComponent, SprayCuringComponentDto>();
    }
}
