-- Permissions of table [seqmsgdist]: the roles get no grants beyond their membership.
SELECT ''
