-- Permissions of table [seqforms]: the roles get no grants beyond their membership.
SELECT ''
