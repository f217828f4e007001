-- Permissions of table [seqrepm]: the roles get no grants beyond their membership.
SELECT ''
