/*
 * Converts comment sets between the framework's domain objects and the service's DTOs, one at a
 * time or as whole lists. Set conversion hands each entry to the single-comment converters, so the
 * list, set and comment methods form one chain. The two directions treat null differently: DO to
 * DTO yields an empty DTO, while DTO to DO yields null.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class CommentSetConverter
    {

        public CommentSetConverter()
        {
        }

        /// <summary>
        /// Select on a null list throws, and null elements become empty DTOs rather than being
        /// dropped.
        /// </summary>
        public List<CommentSetDTO> DOs2DTOs(List<CommentSetDO> commentSetList)
        {
            return commentSetList.Select(DO2DTO).ToList();
        }

        /// <summary>
        /// Null DTO elements come back as null entries in the result list.
        /// </summary>
        public List<CommentSetDO> DTOs2DOs(List<CommentSetDTO> dtoList)
        {
            return dtoList.Select(DTO2DO).ToList();
        }

        public CommentSetDTO DO2DTO(CommentSetDO commentSet)
        {
            var dto = new CommentSetDTO();

            if (commentSet != null)
            {
                dto.Name = commentSet.Name;
                dto.Description = commentSet.Description;
                dto.Type = commentSet.Type;
                // The domain object has no source for MethodName, so it is emptied here.
                dto.MethodName = "";
                dto.Comments = new List<CommentDTO>();
                foreach (MethodCommentDefDO commentDef in commentSet.MethodCommentDefs)
                {
                    dto.Comments.Add(CommentDOtoDTO(commentDef));
                }
            }

            return dto;
        }

        public CommentSetDO DTO2DO(CommentSetDTO dto)
        {
            CommentSetDO commentSet = null;

            if (dto != null)
            {
                commentSet = new CommentSetDO();
                commentSet.Name = dto.Name;
                commentSet.Description = dto.Description;
                commentSet.Type = dto.Type;
                commentSet.MethodCommentDefs = new List<MethodCommentDefDO>();
                // CommentDTOtoDO returns null only for a null entry, so the check below just skips
                // null entries in Comments.
                foreach (CommentDTO commentDTO in dto.Comments)
                {
                    MethodCommentDefDO comment = CommentDTOtoDO(commentDTO);
                    if (comment != null)
                    {
                        commentSet.MethodCommentDefs.Add(comment);
                    }
                }

            }

            return commentSet;
        }

        public CommentDTO CommentDOtoDTO(MethodCommentDefDO comment)
        {
            var dto = new CommentDTO();

            if (comment != null)
            {
                // Code and Chartable are read through Value, so a missing value leaves the DTO
                // defaults of 0 and false. FlagForReview is not filled here.
                if (comment.Code != null)
                {
                    dto.CommentCode = comment.Code.Value;
                }
                if (comment.CommentDef != null)
                {
                    dto.Comment = comment.CommentDef.Description;
                }
                if (comment.Chartable != null)
                {
                    dto.Chartable = comment.Chartable.Value;
                }
            }

            return dto;
        }

        public MethodCommentDefDO CommentDTOtoDO(CommentDTO dto)
        {
            MethodCommentDefDO comment = null;

            if (dto != null)
            {


                // The one comment text is written to Name, to Description and to both text fields
                // of a new active CommentDef. FlagForReview is not carried over.
                comment = new MethodCommentDefDO();
                comment.Code = dto.CommentCode;
                comment.Name = dto.Comment;
                comment.CommentDef = new CommentDefDO { Name = dto.Comment, Active = true, Description = dto.Comment };
                comment.Description = dto.Comment;
                comment.Chartable = dto.Chartable;
            }

            return comment;
        }
    }
}
