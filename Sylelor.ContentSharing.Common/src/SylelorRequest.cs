/*
 * Request kinds numbered from 1, so GET is 2 and ZAPRAC is 9.
 */
namespace Sylelor.ContentSharing.Common
{
   public enum SylelorRequest {ZING=1,GET,LIST,DIE,THUMB, GETF, GETD, HC, ZAPRAC}
}
