-- Permissions of table [hdttrn]: the roles get no grants beyond their membership.
SELECT ''
