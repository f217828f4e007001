-- Permissions of table [fassex]: the roles get no grants beyond their membership.
SELECT ''
