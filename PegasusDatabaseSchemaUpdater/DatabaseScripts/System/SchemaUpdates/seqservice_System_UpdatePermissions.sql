-- Permissions of table [seqservice]: the roles get no grants beyond their membership.
SELECT ''
