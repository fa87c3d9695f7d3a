/*
 * Builds the cost object for one job log record. It first picks a duplex discount strategy, then
 * chooses the concrete cost class from the log type code and passes it only the unit prices for
 * that kind of job. The discount strategy is attached to whatever cost is returned, and an unknown
 * log type throws.
 */
using System;
using PrintControl.Common;

namespace PrintControl.Business
{
	public class CostManager
	{
		public static BaseCost CreateCost(string logType,
			string duplex, decimal copies, decimal duplexDown,
			decimal colorPages, decimal monoPages,
			decimal printColorUnitCost, decimal printGrayUnitCost,
			decimal copyColorUnitCost, decimal copyGrayUnitCost,
			decimal scanColorUnitCost, decimal scanGrayUnitCost,
			decimal faxReceieveUnitCost, decimal faxSendUnitCost,
			decimal paperUnitCost,
			bool isPercent
			)
		{	
			BaseCost cost;
			CostDownUnit costDown;
			// A percentage discount applies only when the job is duplex ("D") and isPercent is
			// true. In every other case CostDownNoChange is used and duplexDown is ignored, e.g. a
			// simplex job with duplexDown 20 gets no reduction.
			if (duplex == "D" && isPercent != false)
			{
				costDown = new CostDownPercentage();
				costDown.PerCentage = duplexDown;
			}
			else
			{
				costDown = new CostDownNoChange();
			}

			switch (logType)
			{
			    // Print and copy costs take the paper unit cost and the duplex flag. Scan and fax
			    // send take neither, and fax receive takes paper cost but no duplex.
			    case "P":
			        cost = new PrintCost(colorPages, monoPages,
			            printColorUnitCost, printGrayUnitCost,
			            paperUnitCost,
			            copies, duplex);
			        cost.CostDown = costDown;
			        return cost;

				case "C":
					cost = new CopyCost(colorPages, monoPages,
						copyColorUnitCost, copyGrayUnitCost,
						paperUnitCost,
						copies, duplex);
					cost.CostDown = costDown;
					return cost;

				case "S":
					cost = new ScanCost(colorPages, monoPages,
						scanColorUnitCost, scanGrayUnitCost,
						copies);
					cost.CostDown = costDown;
					return cost;

				case "F":
					cost = new FaxSendCost(colorPages, monoPages,
						faxSendUnitCost, copies);
					cost.CostDown = costDown;
					return cost;

				case "R":
					cost = new FaxReciveCost(colorPages, monoPages,
						faxReceieveUnitCost, paperUnitCost, copies);
					cost.CostDown = costDown;
					return cost;
				default:
					// Any code other than P, C, S, F or R, including null or lower-case letters,
					// ends up here.
					throw new ArgumentOutOfRangeException("logType");
			}

		}

	}



}
