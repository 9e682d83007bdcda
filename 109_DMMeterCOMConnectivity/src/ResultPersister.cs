/*
 * Saves a batch of meter results and builds the acknowledgement list. Each result's TestType picks
 * a translator, and the Translate call saves the record. A result is acknowledged OK when
 * translation returns a record or when the type is not recognized.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.MeterCOM.Common;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace DM.MeterCOMConnectivity
{
	public class ResultPersister
	{
		public List<ResultAckDTO> PersistResult(List<ResultDTO> resultDTOs)
		{
			List<ResultAckDTO> outAckDTOs = new List<ResultAckDTO>();
			List<BaseDO> addedDDOs = new List<BaseDO>();
			TestRecordDO tDDO = null;
			CommonResultTranslator resultLoader = null;
			ResultAckDTO ackDTO = null;

			foreach (ResultDTO dto in resultDTOs)
			{
				switch (dto.TestType)
				{
					case "P":
						resultLoader = new PatientResultTranslator();
						break;
					case "Q":
						resultLoader = new QCResultTranslator();
						break;
					case "L":
						resultLoader = new LinearityResultTranlator();
						break;
					case "F":
						resultLoader = new ProficiencyRersultTranslator();
						break;
					case "E":
						resultLoader = new ErrorResultTranslator();
						break;
					default:
						ackDTO = new ResultAckDTO()
						{
							ResultID = dto.ResultID,
							Status = (int)ResultAckType.OK
						};
						outAckDTOs.Add(ackDTO);
						continue;
				}

				try
				{
					tDDO = resultLoader.Translate(dto);

					// A null record or an exception leaves the result without an acknowledgement,
					// so the returned list can be shorter than the input.
					if (tDDO == null)
						continue;

					ackDTO = new ResultAckDTO()
					{
						ResultID = dto.ResultID,
						Status = (int)ResultAckType.OK
					};
					outAckDTOs.Add(ackDTO);
				}
				catch (Exception e)
				{
					// Errors are only written to the console, and the loop goes on with the next
					// result.
					Console.WriteLine(e.ToString());
				}
			}

			return outAckDTOs;
		}

	}
}
