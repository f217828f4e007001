-- Permissions of table [seqnavgrps]: the roles get no grants beyond their membership.
SELECT ''
